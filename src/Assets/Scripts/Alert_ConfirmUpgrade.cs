/*
 * Fills an upgrade confirmation panel: sprite, name, target level, price and the SaveData.SpaceOre
 * balance go into fixed children, then the named weapon's damage, accuracy and fire-rate bars are
 * sized twice. One set is for the saved upgrade level and one for the target level. The weapon
 * object comes from ChangeWeapon's static fields. Its position in a ten-name list indexes both the
 * local stat tables and SaveData.WeaponUpgradeLevel, so those orders must match.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Alert_ConfirmUpgrade : MonoBehaviour {
	public void ChangeText(string name, int price, Sprite sprite, float damage, float accuracy, float speed, float newDamage, float newAccuracy, float newSpeed, int level) {
		transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Image>().sprite = sprite;
		transform.GetChild(0).GetChild(0).GetChild(2).GetComponent<Text>().text = name;
		string text = string.Format("<size=26><color=#CDEF>Upgrade to level " + level.ToString () + "?</color></size>\nPrice:  <color=#FFF>" + AddCommas (price) + " space ore</color>\nYou Have:  <color=#FFF>" + AddCommas (SaveData.SpaceOre) + " space ore</color>");
		transform.GetChild(0).GetChild(0).GetChild(3).GetComponent<Text>().text = text;

		GameObject wep;

		// Maps the display name to the weapon object in ChangeWeapon's static fields; an unknown
		// name yields null, which leaves every damage value below at zero.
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

		// This order sets the index into the stat tables below and into
		// SaveData.WeaponUpgradeLevel; IndexOf returns -1 for a name not in the list.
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
		
		// Parallel tables, one entry per weapon in list order: the level-1 accuracy cone and time
		// between shots, and how much each shrinks per level above 1.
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
		
		int initialMinDamage = 0;
		int initialMaxDamage = 0;
		int originalMinDamage = 0;
		int originalMaxDamage = 0;
		int upgradedMinDamage = 0;
		int upgradedMaxDamage = 0;
		// levelSave is the saved current level, while the level parameter is the target, so each
		// stat is computed once for each.
		int levelSave = SaveData.WeaponUpgradeLevel[index];
		
		if (index != -1 && wep != null) {
			initialMinDamage = Mathf.FloorToInt(wep.GetComponent<GunAttributes>().initialMinDamage);
			initialMaxDamage = Mathf.FloorToInt(wep.GetComponent<GunAttributes>().initialMaxDamage);
			// Damage rises by 25% of the initial value per level above 1, then is floored; initial
			// 20 at level 3 gives 20 + 20*0.25*2 = 30.
			originalMinDamage = Mathf.FloorToInt((initialMinDamage + (initialMinDamage * 0.25F * (levelSave - 1))));
			originalMaxDamage = Mathf.FloorToInt((initialMaxDamage + (initialMaxDamage * 0.25F * (levelSave - 1))));
			upgradedMinDamage = Mathf.FloorToInt((initialMinDamage + (initialMinDamage * 0.25F * (level - 1))));
			upgradedMaxDamage = Mathf.FloorToInt((initialMaxDamage + (initialMaxDamage * 0.25F * (level - 1))));
		}
		
		float originalAverageDamage = (originalMinDamage + originalMaxDamage) / 2F;
		// Cone and shot interval fall linearly with level; for the Pistol at level 3, the cone is
		// 0.08 - 0.005*2 = 0.07 and the interval is 0.25 - 0.0125*2 = 0.225.
		float originalAccuracy = accuracyCone[index] - accuracyCone_LevelDependant[index] * (levelSave - 1);
		float originalSpeed = timeBetweenShots[index] - timeBetweenShots_LevelDependant[index] * (levelSave - 1);
		
		float upgradedAverageDamage = (upgradedMinDamage + upgradedMaxDamage) / 2F;
		float upgradedAccuracy = accuracyCone[index] - accuracyCone_LevelDependant[index] * (level - 1);
		float upgradedSpeed = timeBetweenShots[index] - timeBetweenShots_LevelDependant[index] * (level - 1);
		
		// Bar fraction for speed is (1.25 - interval)/1.25, capped at 1. The Pistol's 0.25 gives
		// 0.8, a width of 398.4 out of the full 498. The table values keep it positive, down to
		// 0.2 for an interval of 1.
		float originalSpeedLength = Mathf.Min((1.00F + 0.25F - originalSpeed) / 1.25F, 1);
		// Children 7, 6 and 5 are the speed, accuracy and damage rows; in each row, child 1 is the
		// current-level bar and child 0 the upgraded bar, both 10 high.
		transform.GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(originalSpeedLength*498, 10);
		// Accuracy fraction is (0.5 - cone)/0.5, so a cone of 0.08 gives 0.84; the widest cone in
		// the table, 0.425, still gives 0.15.
		float originalAccuracyLength = Mathf.Min((1.00F - 0.50F - originalAccuracy) / 0.5F, 1);
		transform.GetChild(0).GetChild(0).GetChild(6).GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(originalAccuracyLength*498, 10);
		// Damage fraction is the average of min and max over 100, capped at 1, so an average of 30
		// fills 30% of the bar.
		float originalDamageLength = Mathf.Min(originalAverageDamage / 100F, 1);
		transform.GetChild(0).GetChild(0).GetChild(5).GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(originalDamageLength*498, 10);
		
		float upgradedSpeedLength = Mathf.Min((1.00F + 0.25F - upgradedSpeed) / 1.25F, 1);
		transform.GetChild(0).GetChild(0).GetChild(7).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(upgradedSpeedLength*498, 10);
		float upgradedAccuracyLength = Mathf.Min((1.00F - 0.50F - upgradedAccuracy) / 0.5F, 1);
		transform.GetChild(0).GetChild(0).GetChild(6).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(upgradedAccuracyLength*498, 10);
		float upgradedDamageLength = Mathf.Min(upgradedAverageDamage / 100F, 1);
		transform.GetChild(0).GetChild(0).GetChild(5).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(upgradedDamageLength*498, 10);


	}
	
	/// <summary>
	/// Formats with grouped thousands, for example 12000 as 12,000.
	/// </summary>
	private string AddCommas(int amount) {
		return string.Format("{0:#,###0}", amount);
	}
}
