/*
 * While unpaused, drains the image's fill from 1 to 0 over the ten seconds after
 * Inventory.powerupStart, acting as a powerup timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerupDisplay : MonoBehaviour {

	public Sprite shield;
	public Sprite rapidFire;

	void ChangeSprite(){
		// Acts only on the object named Powerup_Display, picking the icon that matches the active
		// powerup.
		switch(name){
			case "Powerup_Display":
				
				switch (Inventory.activePowerup) {
					case "Shield":
						transform.GetComponent<Image>().sprite = shield;
						break;
							
					case "Rapid Fire":
						transform.GetComponent<Image>().sprite = rapidFire;
						break;
				}
				
			break;
		}
	}

	void Update () {
		if(!Paused.gamePaused){
			Run_Update();
		}
	}

	void Run_Update () {
		float timeSince = Time.time - Inventory.powerupStart;

		// For example, 4 seconds in gives a fill of 0.6, and past 10 seconds the fill stays at 0.
		float x = 1-(timeSince/10);
		if(x < 0){x = 0;}

		transform.GetComponent<Image>().fillAmount = x;
	}
}
