/*
 * Destroys its GameObject time seconds after Start, via Invoke.
 */
using UnityEngine;

public class DeleteAfterXSeconds : MonoBehaviour {
	public float time;
	// Use this for initialization
	void Start () {
		Invoke("DeleteSelf", time);
	}
	
	void DeleteSelf () {
		Destroy(gameObject);
	}
}
