/*
 * Eases the camera's field of view toward the shared transitionTo target on each unpaused frame,
 * so other code can kick the view just by setting that target. With screen shake turned off, the
 * view is held at the start value instead.
 */
using UnityEngine;

public class CameraFOV : MonoBehaviour {

	public static float transitionTo;

	public float startTransitionTo;
	public float damping;

	void Start() {
		transitionTo = startTransitionTo;
	}

	void Update() {
		if(!Paused.gamePaused && SaveData.ScreenShake){
			Run_Update();
		}else if(!SaveData.ScreenShake){
			transform.GetComponent<Camera>().fieldOfView = startTransitionTo;
		}
	}

	void Run_Update () {
		// Each frame moves a damping fraction of the remaining gap: with damping 0.1, a field of
		// view of 63 and a target of 60, this frame's step is -0.3.
		float x = transitionTo - transform.GetComponent<Camera>().fieldOfView;
		float move = x*damping;

		transform.GetComponent<Camera>().fieldOfView += move;
	}
}
