/*
 * Scales this object's width each frame so it works as a bar for the active weapon slot's
 * ammunition. It first clamps the shared Ammo2 clip and energy counters so none stays below zero.
 * It then reads the bullet type from Shooting and the slot from Inventory to pick a counter:
 * energy out of 100 for lasers, or rounds out of the clip size otherwise.
 */
using UnityEngine;

public class ShowEnergy : MonoBehaviour {


	void Update () {

		// Keep the clip size greater than 0
		if(Ammo2.currentClip_1 < 0)
			Ammo2.currentClip_1 = 0;
		
		if(Ammo2.currentClip_2 < 0)
			Ammo2.currentClip_2 = 0;

		// Keep the beam size above 0
		if(Ammo2.currentEnergy_1 < 0)
			Ammo2.currentEnergy_1 = 0;
		
		if(Ammo2.currentEnergy_2 < 0)
			Ammo2.currentEnergy_2 = 0;
		

		
		/////////////////////////////////////// Update the gun energy readout
		if(Shooting.attributes.bulletType == Bullet_Types.laser) {
			
			// Slot 1
			if(Inventory.slot == 1) {
				
				// Energy is divided by 100, so 100 energy fills the bar, and Mathf.Min stops
				// anything above that from stretching it past full width.
				float value1 = Ammo2.currentEnergy_1/100;
				value1 = Mathf.Min(1, value1);
				
				// Only x changes, so the bar shortens horizontally and keeps its height and depth.
				transform.localScale = new Vector3(value1, transform.localScale.y, transform.localScale.z);
				
				
			// Slot 2
			} else {
				
				
				// Any slot value other than 1 reads the second slot's counters.
				float value2 = Ammo2.currentEnergy_2/100;
				value2 = Mathf.Min(1, value2);
				
				transform.localScale = new Vector3(value2, transform.localScale.y, transform.localScale.z);
				
			}
			
		// Else, update the bullet count readout
		} else {
			
			// Slot 1
			if(Inventory.slot == 1) {
				
				// Casting before dividing keeps the fraction: 6 rounds in a 12-round clip gives a
				// width of 0.5, where integer division of two int counts would give 0.
				float value1 = (float)Ammo2.currentClip_1/Shooting.attributes.clipSize;
				value1 = Mathf.Min(1, value1);
				
				transform.localScale = new Vector3(value1, transform.localScale.y, transform.localScale.z);
				
				
			// Slot 2
			} else {
				
				
				float value2 = (float)Ammo2.currentClip_2/Shooting.attributes.clipSize;
				value2 = Mathf.Min(1, value2);
				
				transform.localScale = new Vector3(value2, transform.localScale.y, transform.localScale.z);
				
			}
		}
	}
}
