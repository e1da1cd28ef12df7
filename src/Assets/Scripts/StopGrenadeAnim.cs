/*
 * Clears the Animator's throw flag once, then disables itself until it is re-enabled.
 */
using UnityEngine;

public class StopGrenadeAnim : MonoBehaviour {


	void Update () {

	    GetComponent<Animator>().SetBool("throw", false);

	    enabled = false;

	}
}
