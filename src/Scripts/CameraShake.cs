/*
 * Jitters the camera position at random around a base point by the shared shakePower, which the
 * static Shake call adds to and which fades by fadeSpeed on each unpaused frame. The base point's
 * X eases toward an optional followed transform, so the camera tracks the player while it shakes.
 * Shake also briefly widens the field of view and feeds the same power into CameraMovement's
 * rotation, so one call drives all three effects.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {

	public static float shakePower;
	public float fadeSpeed;
	public float maxPower;
	public float initialShakePower;

	public bool shakeX;
	public bool shakeY;
	public bool shakeZ;

	public Transform followObjectX;
	public float damping;

	public float offsetY;

	/// <summary>
	/// This is the base point the jitter centres on; after Start, only its X changes, and only
	/// through the follow step.
	/// </summary>
	Vector3 originalPosition;

	float randomX;
	float randomY;
	float randomZ;

	void Start () {
		originalPosition = transform.position;

		randomX = originalPosition.x;
		randomY = originalPosition.y;
		randomZ = originalPosition.z;

		shakePower = initialShakePower;
	}

	void Update () {
		if(!Paused.gamePaused){
			Run_Update();
		}
	}

	void Run_Update () {
		if(followObjectX != null){ //Move camera along with the player
			float dif = followObjectX.position.x - originalPosition.x;
			float move = dif*damping;

			float newX = originalPosition.x + move;

			originalPosition = new Vector3(newX, originalPosition.y, originalPosition.z);
		}

		if(shakePower > maxPower){
			shakePower = maxPower;
		}

		if(shakeX){
			randomX = Random.Range(originalPosition.x - shakePower, originalPosition.x + shakePower);
		}else{
			randomX = originalPosition.x;
		}

		if(shakeY){
			randomY = Random.Range(originalPosition.y - shakePower, originalPosition.y + shakePower);
		}else{
			randomY = originalPosition.y;
		}

		if(shakeZ){
			randomZ = Random.Range(originalPosition.z - shakePower, originalPosition.z + shakePower);
		}else{
			randomZ = originalPosition.z;
		}

		shakePower -= fadeSpeed;

		// Once the power runs out, or screen shake is switched off, every offset collapses to the
		// base point so the camera rests exactly on it.
		if(shakePower <= 0 || !SaveData.ScreenShake){
			shakePower = 0;
			randomX = originalPosition.x;
			randomY = originalPosition.y;
			randomZ = originalPosition.z;
		}

		transform.position = new Vector3(randomX, randomY + offsetY, randomZ);
	}

	public static void Shake(float power){
		if(SaveData.ScreenShake){
			if(power > 0.01f && PlayerHealth.health > 0){
				// Widens the view by 1 to 3 degrees above the current target and then sets the
				// target to 60, so CameraFOV eases the view back.
				GameObject.Find("mainCamera").GetComponent<Camera>().fieldOfView = CameraFOV.transitionTo + Random.Range(1f, 3f);
				CameraFOV.transitionTo = 60;
			}
			shakePower += power;
			CameraMovement.rotatePower += power;
		}
	}
}
