/*
 * Spins the object each frame by a per-axis speed picked once at start between speedMin and
 * speedMax, so copies of it turn differently.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {

	public Vector3 speedMin;
	public Vector3 speedMax;

	private Vector3 speed;

	void Start () {
		float x = Random.Range(speedMin.x, speedMax.x);
		float y = Random.Range(speedMin.y, speedMax.y);
		float z = Random.Range(speedMin.z, speedMax.z);

		speed = new Vector3(x, y, z);
	}

	void Update () {
		transform.Rotate(speed);
	}
}
