/*
 * While the game is unpaused and the player is alive, spawns the grenade prefab here on E, or on
 * two joystick buttons when ps3_controller is set, spending one saved grenade.
 */
using UnityEngine;

public class ThrowGrenade : MonoBehaviour {

    public GameObject grenade;

	void Update () {
		if(Paused.gamePaused == false && PlayerHealth.health >0) {

			Run_Update();
		}
	}


	void Run_Update() {

		if(Input.GetKeyDown("e")) {
			Throw_Grenade();
		}


		// PS3 controller compatibility
		if(GlobalVariables.ps3_controller) {
			if(Input.GetKeyDown("joystick button 15") || Input.GetKeyDown("joystick button 2")) {
				Throw_Grenade();
			}
		}
	}


	void Throw_Grenade() {

		if(PlayerHealth.health > 0) {

			// Nothing is thrown when the saved count is zero or below.
			if(SaveData.Grenades > 0) {

				// Quaternion.Euler(Vector3.right) is a rotation of one degree about the x axis.
				Instantiate(grenade, transform.position, Quaternion.Euler(Vector3.right));
				SaveData.Grenades--;

			}
		}
	}
}
