/*
 * Fills a weapon purchase confirmation panel with sprite, name, price and the SaveData.SpaceOre
 * balance. It then sizes the damage, accuracy and speed bars from the weapon's level-1 stats,
 * taken from its GunAttributes and the local tables. The weapon is found by name through
 * ChangeWeapon's static fields and a ten-name list whose order indexes the tables. Finally, it
 * records the name in Loadout2.BuyWeapon.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Alert_ConfirmWeapon : MonoBehaviour {
	public void ChangeText(string name, int price, Sprite sprite, float damage, float accuracy, float speed) {
		transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Image>().sprite = sprite;
		transform.GetChild(0).GetChild(0).GetChild(2).GetComponent<Text>().text = name;
		string text = string.Format("Price:  <color=#FFF>" + AddCommas (price) + " space ore</color>\nYou Have:  <color=#FFF>" + AddCommas (SaveData.SpaceOre) + " space ore</color>");
		transform.GetChild(0).GetChild(0).GetChild(3).GetComponent<Text>().text = text;

		GameObject wep;

		// Maps the display name to the matching ChangeWeapon static object; any other name gives
		// null.
		switch (name) {
		case "Pistol":
			wep = ChangeWeapon.staticPistol;
			break;
		case "Laser Pistol":
			wep = ChangeWeapon.staticLaserPistol;
			break;
		case "SMG":
			wep = ChangeWeapon.staticSMG;
			break;
		case "Shotgun":
			wep = ChangeWeapon.staticShotgun;
			break;
		case "Laser Shotgun":
			wep = ChangeWeapon.staticLaserShotgun;
			break;
		case "Assault Rifle":
			wep = ChangeWeapon.staticAssaultRifle;
			break;
		case "Laser Assault Rifle":
			wep = ChangeWeapon.staticLaserAssaultRifle;
			break;
		case "RPG":
			wep = ChangeWeapon.staticRPG;
			break;
		case "Pulse Cannon":
			wep = ChangeWeapon.staticPulseCannon;
			break;
		case "Beam Blade":
			wep = ChangeWeapon.staticBeamBlade;
			break;
		default:
			wep = null;
			break;
		}

		// List order must match the order of the stat table entries below, since IndexOf's result
		// indexes them directly.
		List<string> weapons = new List<string>();
		weapons.Add("Pistol");
		weapons.Add("Laser Pistol");
		weapons.Add("SMG");
		weapons.Add("Shotgun");
		weapons.Add("Laser Shotgun");
		weapons.Add("Assault Rifle");
		weapons.Add("Laser Assault Rifle");
		weapons.Add("RPG");
		weapons.Add("Pulse Cannon");
		weapons.Add("Beam Blade");
		
		int index = weapons.IndexOf(name);
		
		// Per-weapon level-1 accuracy cone and time between shots, plus per-level reductions,
		// listed in the same order as the names.
		List<float> accuracyCone_LevelDependant = new List<float>();
		List<float> accuracyCone = new List<float>();
		List<float> timeBetweenShots = new List<float>();
		List<float> timeBetweenShots_LevelDependant = new List<float>();
		
		accuracyCone.Add(0.08F);
		accuracyCone_LevelDependant.Add(0.005F);
		timeBetweenShots.Add(0.25F);
		timeBetweenShots_LevelDependant.Add(0.0125F);
		
		accuracyCone.Add(0.06F);
		accuracyCone_LevelDependant.Add(0.005F);
		timeBetweenShots.Add(0.225F);
		timeBetweenShots_LevelDependant.Add(0.0125F);
		
		accuracyCone.Add(0.2F);
		accuracyCone_LevelDependant.Add(0.0125F);
		timeBetweenShots.Add(0.08F);
		timeBetweenShots_LevelDependant.Add(0.005F);

		accuracyCone.Add(0.425F);
		accuracyCone_LevelDependant.Add(0.025F);
		timeBetweenShots.Add(0.7F);
		timeBetweenShots_LevelDependant.Add(0.05F);

		accuracyCone.Add(0.35F);
		accuracyCone_LevelDependant.Add(0.025F);
		timeBetweenShots.Add(0.6F);
		timeBetweenShots_LevelDependant.Add(0.05F);

		accuracyCone.Add(0.12F);
		accuracyCone_LevelDependant.Add(0.01F);
		timeBetweenShots.Add(0.13F);
		timeBetweenShots_LevelDependant.Add(0.0075F);

		accuracyCone.Add(0.1F);
		accuracyCone_LevelDependant.Add(0.01F);
		timeBetweenShots.Add(0.15F);
		timeBetweenShots_LevelDependant.Add(0.01F);

		accuracyCone.Add(0.15F);
		accuracyCone_LevelDependant.Add(0.0125F);
		timeBetweenShots.Add(0.5F);
		timeBetweenShots_LevelDependant.Add(0.05F);

		accuracyCone.Add(0);
		accuracyCone_LevelDependant.Add(0);
		timeBetweenShots.Add(1);
		timeBetweenShots_LevelDependant.Add(0.075F);

		accuracyCone.Add(0);
		accuracyCone_LevelDependant.Add(0);
		timeBetweenShots.Add(0.33F);
		timeBetweenShots_LevelDependant.Add(0.02F);
		
		// The name must be one of the ten listed, because wep is dereferenced here; the average of
		// the initial min and max damage is not floored.
		float averageDamage = (wep.GetComponent<GunAttributes>().initialMinDamage + wep.GetComponent<GunAttributes>().initialMaxDamage) / 2F;
		// Level-1 values only, since a weapon being bought has no saved upgrade level to apply.
		float weaponAccuracy = accuracyCone[index];
		float weaponSpeed = timeBetweenShots[index];
		
		// The SMG's 0.08 interval gives (1.25 - 0.08)/1.25 = 0.936, about 466 of 498; its 0.2 cone
		// gives (0.5 - 0.2)/0.5 = 0.6 for accuracy.
		float speedLength = Mathf.Min((1.00F + 0.25F - weaponSpeed) / 1.25F, 1);
		// Only child 0 of each row is sized here; children 7, 6 and 5 are speed, accuracy and
		// damage.
		transform.GetChild(0).GetChild(0).GetChild(7).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(speedLength*498, 10);
		float accuracyLength = Mathf.Min((1.00F - 0.50F - weaponAccuracy) / 0.5F, 1);
		transform.GetChild(0).GetChild(0).GetChild(6).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(accuracyLength*498, 10);
		float damageLength = Mathf.Min(averageDamage / 100F, 1);
		transform.GetChild(0).GetChild(0).GetChild(5).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(damageLength*498, 10);
		// This static field is the only state outside the panel that the method writes.
		Loadout2.BuyWeapon = name;

	}
	
	private string AddCommas(int amount) {
		return string.Format("{0:#,###0}", amount);
	}
}
