/*
 * Fills a stats panel for weapon slot 1 or 2. It finds the weapon object for the saved slot name,
 * rewrites that weapon's GunAttributes from its base values and upgrade level, then scales three
 * bars from those attributes. Update_Stats runs in Start and again from Buttons after purchases,
 * upgrades and slot changes. The accuracy and speed tables are indexed by position in the local
 * ten-name list, so the tables and the list must stay in the same order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Stats : MonoBehaviour
{
	/// <summary>
	/// Taken from the object's name: a name ending in "1" means slot 1, anything else means slot 2.
	/// </summary>
	int slot;
	Text weaponName;
	RectTransform damageBar, accuracyBar, speedBar;


	void Start()
	{
		if(name.EndsWith("1"))
			slot = 1;
		else
			slot = 2;

		// Expects child 0 to hold the three bars in the order damage, accuracy, speed, and child 2
		// to be the name label.
		weaponName = transform.GetChild(2).GetComponent<Text>();
		damageBar = transform.GetChild(0).GetChild(0).GetComponent<RectTransform>();
		accuracyBar = transform.GetChild(0).GetChild(1).GetComponent<RectTransform>();
		speedBar = transform.GetChild(0).GetChild(2).GetComponent<RectTransform>();

		Update_Stats();
	}

	public void Update_Stats()
	{
		try
		{
			GameObject weapon;
			string saveSlot;

			if(slot == 1)
				saveSlot = SaveData.Slot1Name;
			else
				saveSlot = SaveData.Slot2Name;


			// Maps the saved name to a ChangeWeapon static. An unknown or empty name gives null,
			// which shows "No Weapon" and empty bars.
			switch(saveSlot)
			{
			case "Pistol":
				weapon = ChangeWeapon.staticPistol;
				break;
				
			case "Laser Pistol":
				weapon = ChangeWeapon.staticLaserPistol;
				break;
				
			case "SMG":
				weapon = ChangeWeapon.staticSMG;
				break;
				
			case "Shotgun":
				weapon = ChangeWeapon.staticShotgun;
				break;
				
			case "Laser Shotgun":
				weapon = ChangeWeapon.staticLaserShotgun;
				break;
				
			case "Assault Rifle":
				weapon = ChangeWeapon.staticAssaultRifle;
				break;
				
			case "Laser Assault Rifle":
				weapon = ChangeWeapon.staticLaserAssaultRifle;
				break;
				
			case "RPG":
				weapon = ChangeWeapon.staticRPG;
				break;
				
			case "Pulse Cannon":
				weapon = ChangeWeapon.staticPulseCannon;
				break;
				
			case "Beam Blade":
				weapon = ChangeWeapon.staticBeamBlade;
				break;
								
			default:
				weapon = null;
				break;
			}


			string name = "No Weapon";
			if(weapon != null)
				name = weapon.name;
			weaponName.text = "slot " + slot + "\n" + name;




			List<string> weaponNames = new List<string>();
			weaponNames.Add("Pistol");
			weaponNames.Add("Laser Pistol");
			weaponNames.Add("SMG");
			weaponNames.Add("Shotgun");
			weaponNames.Add("Laser Shotgun");
			weaponNames.Add("Assault Rifle");
			weaponNames.Add("Laser Assault Rifle");
			weaponNames.Add("RPG");
			weaponNames.Add("Pulse Cannon");
			weaponNames.Add("Beam Blade");

			
			List<float> accuracy_initialValues = new List<float>();
			List<float> accuracy_deviations = new List<float>();
			List<float> speed_initialValues = new List<float>();
			List<float> speed_deviations = new List<float>();


			// Each pair of lines is one weapon, in weaponNames order. It gives the accuracy cone
			// and the time between shots at upgrade level 1, and how much each value drops per
			// level.
			accuracy_initialValues.Add(0.08f);			accuracy_deviations.Add(0.005f);
			speed_initialValues.Add(0.25f);				speed_deviations.Add(0.0125f);

			accuracy_initialValues.Add(0.06f);			accuracy_deviations.Add(0.005f);
			speed_initialValues.Add(0.225f);			speed_deviations.Add(0.0125f);

			accuracy_initialValues.Add(0.2f);			accuracy_deviations.Add(0.0125f);
			speed_initialValues.Add(0.08f);				speed_deviations.Add(0.005f);

			accuracy_initialValues.Add(0.425f);			accuracy_deviations.Add(0.025f);
			speed_initialValues.Add(0.7f);				speed_deviations.Add(0.05f);

			accuracy_initialValues.Add(0.35f);			accuracy_deviations.Add(0.025f);
			speed_initialValues.Add(0.6f);				speed_deviations.Add(0.05f);

			accuracy_initialValues.Add(0.12f);			accuracy_deviations.Add(0.01f);
			speed_initialValues.Add(0.13f);				speed_deviations.Add(0.0075f);

			accuracy_initialValues.Add(0.1f);			accuracy_deviations.Add(0.01f);
			speed_initialValues.Add(0.15f);				speed_deviations.Add(0.01f);

			accuracy_initialValues.Add(0.15f);			accuracy_deviations.Add(0.0125f);
			speed_initialValues.Add(0.5f);				speed_deviations.Add(0.05f);

			accuracy_initialValues.Add(0f);				accuracy_deviations.Add(0f);
			speed_initialValues.Add(1f);				speed_deviations.Add(0.075f);

			accuracy_initialValues.Add(0f);				accuracy_deviations.Add(0);
			speed_initialValues.Add(0.33f);				speed_deviations.Add(0.02f);




		
			// -1 when the slot name is not in the list; the attributes are then left unchanged.
			int saveIndex = weaponNames.IndexOf(saveSlot);
			int minDamage = 0,  maxDamage = 0;
		
			if(saveIndex != -1 && weapon != null)
			{
				// Damage per level is a quarter of the base, rounded down, and level L gives L + 3
				// quarters. A base of 12 gives 3, so level 1 yields 12 and level 5 yields 24; a
				// base of 10 gives 2, so level 1 yields 8.
				minDamage = Mathf.FloorToInt(weapon.GetComponent<GunAttributes>().initialMinDamage / 4f);
				maxDamage = Mathf.FloorToInt(weapon.GetComponent<GunAttributes>().initialMaxDamage / 4f);

				weapon.GetComponent<GunAttributes>().minDamage = minDamage * SaveData.WeaponUpgradeLevel[saveIndex] + minDamage * 3;
				weapon.GetComponent<GunAttributes>().maxDamage = maxDamage * SaveData.WeaponUpgradeLevel[saveIndex] + maxDamage * 3;

				// Each level above 1 subtracts one step: the Shotgun (index 3) at level 3 gets a
				// cone of 0.425 - 2*0.025 = 0.375 and 0.7 - 2*0.05 = 0.6 s between shots.
				weapon.GetComponent<GunAttributes>().accuracyCone = accuracy_initialValues[saveIndex] - (SaveData.WeaponUpgradeLevel[saveIndex] - 1) * accuracy_deviations[saveIndex];
				weapon.GetComponent<GunAttributes>().timeBetweenShots = speed_initialValues[saveIndex] - (SaveData.WeaponUpgradeLevel[saveIndex] - 1) * speed_deviations[saveIndex];
			}


			float damageValue = 0, accuracyValue = 0, speedValue = 0;
			if(weapon != null)
			{
				float averageDamage = (weapon.GetComponent<GunAttributes>().minDamage + weapon.GetComponent<GunAttributes>().maxDamage) / 2f;
				// Average damage 40 gives 28, a bar scale of about 0.47.
				damageValue = Mathf.Min(averageDamage * 0.7f, 59);

				float accuracyCone = weapon.GetComponent<GunAttributes>().accuracyCone;
				// Narrower cones fill more of the bar: a 0.1 cone gives (1 - 0.2) * 59 = 47.2.
				accuracyValue = Mathf.Min((1 - accuracyCone*2) * 59, 59);

				float speedBetweenShots = weapon.GetComponent<GunAttributes>().timeBetweenShots;
				// Shorter delays fill more of the bar: 0.25 s gives 59 - 13.75 = 45.25.
				speedValue = Mathf.Min(59 - speedBetweenShots*55, 59);
			}

			// Each value is capped at 59 before this, so dividing by 59 gives a scale of at most
			// 1.
			damageBar.localScale = new Vector3(damageValue / 59, 1, 1);
			accuracyBar.localScale = new Vector3(accuracyValue / 59, 1, 1);
			speedBar.localScale = new Vector3(speedValue / 59, 1, 1);
		}
		catch(System.Exception e)
		{
			print("ERROR: Stats.cs - Update_Stats() - " + e.ToString());
		}
	}
}
