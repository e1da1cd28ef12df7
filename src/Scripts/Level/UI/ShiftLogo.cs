/*
 * Shakes the object with a random rotation on all three axes each frame, widening the range by
 * increaseSpeed per frame until it reaches maxPower.
 */
using UnityEngine;

public class ShiftLogo : MonoBehaviour {

	public float power;
	public float increaseSpeed;
	public float maxPower;
	
	void Update () {
	
		transform.Rotate(new Vector3(Random.Range(-power,power), Random.Range(-power,power), Random.Range(-power,power)));
		power = power + increaseSpeed;
		power = Mathf.Min (power, maxPower);
	
	}
}
