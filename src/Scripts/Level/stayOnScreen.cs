/*
 * Keeps a scene up for showSeconds, then fades to toScene; once that time has passed, the fade is
 * requested again every frame.
 */
using UnityEngine;

public class stayOnScreen : MonoBehaviour  
{
	float timeStarted;
	public float showSeconds = 2.0f; //Time before changing scene
	public string toScene = "mainMenu";
	
	void Start ()
	{
		timeStarted = Time.time;
		// Caps rendering at 60 frames per second.
		Application.targetFrameRate = 60; //iPhone 5 refresh rate
	}
	
	void Update () 
	{
		if (Time.time - timeStarted >= showSeconds) {
			Fading.FadeOut(toScene);
		}
	}
}
