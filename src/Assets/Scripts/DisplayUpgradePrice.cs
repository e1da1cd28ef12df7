/*
 * Each frame, shows the upgrade price and level for the weapon saved in slot 1 or slot 2. Which
 * slot it is depends on whether this object's name ends in 1. Child 0 gets the price, read from
 * Loadout_Weapons on an object found by name, or MAXED OUT at level 5. Child 1 gets the level.
 * Each text blanks on its own failure, and anything escaping is printed as an error.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class DisplayUpgradePrice : MonoBehaviour {
	void Update() {
		try {
			int slot;

			// Any name not ending in 1 counts as slot 2.
			if (name.EndsWith("1")) {
				slot = 1;
			} else {
				slot = 2;
			}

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

			int index = -1;

			if (slot == 1) {
				index = weapons.IndexOf(SaveData.Slot1Name);
			} else if (slot == 2 && SaveData.Slot2Name != string.Empty) {
				index = weapons.IndexOf(SaveData.Slot2Name);
			}

			try {
				if (index != -1) {
					if (slot == 1) {
						// The price object is named by the weapon name with the slot number
						// appended, for example SMG1; if Find returns null, the catch blanks the
						// text.
						transform.GetChild(0).GetComponent<Text>().text = "$" + GameObject.Find (SaveData.Slot1Name + slot).GetComponent<Loadout_Weapons>().UpgradePrice.ToString ();
					} else {
						transform.GetChild(0).GetComponent<Text>().text = "$" + GameObject.Find (SaveData.Slot2Name + slot).GetComponent<Loadout_Weapons>().UpgradePrice.ToString ();
					}

					// Level 5 replaces the price just written.
					if (SaveData.WeaponUpgradeLevel[index] == 5) {
						transform.GetChild(0).GetComponent<Text>().text = "MAXED OUT";
					}
				} else {
					transform.GetChild(0).GetComponent<Text>().text = string.Empty;
				}
			} catch {
				transform.GetChild(0).GetComponent<Text>().text = string.Empty;
			}

			try {
				if (index == -1) {
					transform.GetChild(1).GetComponent<Text>().text = string.Empty;
				}
				else {
					// Shows the saved level for that weapon, for example Level 3.
					transform.GetChild(1).GetComponent<Text>().text = "Level " + SaveData.WeaponUpgradeLevel[index];
				}
			} catch {
				transform.GetChild(1).GetComponent<Text>().text = string.Empty;
			}
		} catch (System.Exception ex) {
			print ("ERROR: DisplayUpgradePrice.cs - Update() - " + ex.ToString ());
		}
	}
}
