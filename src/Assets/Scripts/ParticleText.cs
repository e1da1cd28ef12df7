/*
 * Floats a UI Text upward by yChangeSpeed and changes its alpha by colorChangeSpeed each frame,
 * then destroys it once the alpha reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
public class ParticleText : MonoBehaviour {
	public float yChangeSpeed;
	public float colorChangeSpeed;
	
	void Update () {
		transform.position = new Vector3(transform.position.x, transform.position.y + yChangeSpeed, transform.position.z);
		transform.GetComponent<Text>().color = new Color(transform.GetComponent<Text>().color.r, transform.GetComponent<Text>().color.g, transform.GetComponent<Text>().color.b, transform.GetComponent<Text>().color.a + colorChangeSpeed);
		// Removal depends on the alpha falling, so colorChangeSpeed must be negative; for example,
		// -0.02 starting from 1 lasts 50 frames.
		if(transform.GetComponent<Text>().color.a <= 0.0f) {
			Destroy(gameObject);
		}
	}
}
