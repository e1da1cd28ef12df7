/*
 * Destroys its own object on the first frame it has no child transforms, detected by GetChild(0)
 * throwing.
 */
using UnityEngine;

public class DeleteWhenNoChildren : MonoBehaviour {

	void Update () {
		try{
			transform.GetChild(0);
		}catch{
			Destroy(gameObject);
		}
	}
}
