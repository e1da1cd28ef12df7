/*
 * Rocks the object about its z axis each frame. A phase advanced by sinSpeed per second drives a
 * sine wave whose amplitude is multiplier degrees, added to rotateZOffset.
 */
using UnityEngine;

public class WobblePlay : MonoBehaviour 
{
	public float rotateZOffset = 0;
	public float multiplier;
	public float sinSpeed;
 
	float sinStep = 0;
	float sinValue = 0;


	void Update () 
	{	
		sinStep += sinSpeed * Time.deltaTime;
		sinValue = Mathf.Sin(sinStep) * multiplier;
 
		// Replaces the whole rotation, so any x or y rotation set elsewhere is lost each frame.
		transform.rotation = Quaternion.Euler(new Vector3(0, 0, sinValue + rotateZOffset));
	}
}
