/*
 * Leapfrogs two ground pieces named Ground1 and Ground2 to follow the player's X: whichever piece
 * runs this moves the other 25 units toward the player's side, so the floor seems endless.
 */
using UnityEngine;

public class GroundLoop : MonoBehaviour {

	int groundNumber;

	void Start () {
		// Any object not named Ground1 acts as piece 2.
		if(this.name == "Ground1"){
			groundNumber = 1;
		}else{
			groundNumber = 2;
		}
	}

	void Update () {
		float x = Movement.location.x;
		
		// For example, with piece 1 at x 0 and the player at 3, Ground2 moves to 25; once the
		// player passes 25, Ground2's script moves Ground1 to 50.
		if(x > transform.position.x){
			if(groundNumber == 1){
				GameObject.Find("Ground2").transform.position = new Vector3(transform.position.x+25, GameObject.Find("Ground2").transform.position.y, GameObject.Find("Ground2").transform.position.z);
			}else{
				GameObject.Find("Ground1").transform.position = new Vector3(transform.position.x+25, GameObject.Find("Ground1").transform.position.y, GameObject.Find("Ground1").transform.position.z);
			}
		}else if(x < transform.position.x){
			if(groundNumber == 1){
				GameObject.Find("Ground2").transform.position = new Vector3(transform.position.x-25, GameObject.Find("Ground2").transform.position.y, GameObject.Find("Ground2").transform.position.z);
			}else{
				GameObject.Find("Ground1").transform.position = new Vector3(transform.position.x-25, GameObject.Find("Ground1").transform.position.y, GameObject.Find("Ground1").transform.position.z);
			}
		}
	}
}
