/*
 * Each frame, writes the name of this object's first child into the shared weapon HUD text.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayWeaponName : MonoBehaviour {

	private string currentWeapon = string.Empty;

	void Update () {
		currentWeapon = transform.GetChild(0).name;
		GlobalVariables.weapon.text = currentWeapon;
	}
}
