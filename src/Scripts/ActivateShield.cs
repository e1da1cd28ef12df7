/*
 * Shows the attached sprite as translucent cyan while the Shield powerup is active, and fully
 * transparent otherwise.
 */
using UnityEngine;

public class ActivateShield : MonoBehaviour {



	void Update () {
		if(Inventory.activePowerup == "Shield"){
			GetComponent<SpriteRenderer>().color = new Color(0,1,1,0.75f);
		}else{
			GetComponent<SpriteRenderer>().color = new Color(0,1,1,0);
		}
	}
}
