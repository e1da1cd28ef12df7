using UnityEngine;

public class AimAtPlayer : MonoBehaviour {

	private float angle;
	
	// Update is called once per frame
	void Update () {
	
		// Rotate laser pointer to face the player at all times
		Vector3 dist = transform.position - Movement.location;
		// Angle in degrees of the vector from the player to this object; Atan2 keeps the correct
		// quadrant on all four sides.
		angle = Mathf.Atan2(dist.y, dist.x) * Mathf.Rad2Deg;

		// The mirror check reads the great-grandparent's x scale; if that parent chain is too
		// short, the catch uses the grandparent instead.
		try {
			if (transform.parent.parent.parent.localScale.x > 0) {
				transform.rotation = Quaternion.Euler (new Vector3 (0, 0, angle)); //NORMAL
			}
			else {
				// On a mirrored body (negative x scale), 180 - angle reflects the aim so it still
				// points at the player.
				transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 180 - angle)); //INVERTED
			}
		}  catch {
			if (transform.parent.parent.localScale.x > 0) {
				transform.rotation = Quaternion.Euler (new Vector3 (0, 0, angle)); //NORMAL
			}
			else {
				transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 180 - angle)); //INVERTED
			}  	}

	}
}
