/*
 * Rocks the camera about its Z axis with a sine wave whose speed and amplitude both scale with the
 * shared rotatePower, which other code raises and which decays by fadeSpeed on each unpaused
 * frame.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {
	
	public static float rotatePower;
	public float fadeSpeed;
	
	public float speed;
	public float power;
	
	public float minPower;
	public float maxPower;
	
	float step;
	float value;

	void Update () {
		if(!Paused.gamePaused && rotatePower > 0 && SaveData.ScreenShake){
			Run_Update();
		}
	}

	void Run_Update () {
		if(rotatePower > maxPower){
			rotatePower = maxPower;
		}

		step += speed*rotatePower;
		
		//Creates a sin wave form the speed and direction variables
		value = Mathf.Sin(step)*rotatePower*power;
		transform.rotation = Quaternion.Euler(new Vector3(0, 0, value));
		
		// After the decay, the power is clamped at minPower, so a minPower above zero keeps the
		// rocking going for as long as screen shake is on.
		rotatePower -= fadeSpeed;

		if(rotatePower < minPower){
			rotatePower = minPower;
		}
	}
}
