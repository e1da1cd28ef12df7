/*
 * Fades a shot's LineRenderer from a bullet-type color to clear, then removes the parent object
 * once the fade is done.
 */
using UnityEngine;
public class Gunshot : MonoBehaviour {
	public Color color = new Color(1, 1, 0);
	public float speed = 0.025f;

	// Use this for initialization
	void Start () {
		// The color is picked from Shooting.attributes.bulletType at spawn; any other bullet type
		// keeps the inspector color.
		if(Shooting.attributes.bulletType == Bullet_Types.bullet) {
			color = new Color(0.5f, 1.0f, 1.0f, 0.5f);
		}
		else if(Shooting.attributes.bulletType == Bullet_Types.laser) {
			color = new Color(1.0f, 0.5f, 0.25f, 0.5f);
		}
		GetComponent<LineRenderer>().SetColors(color, Color.clear);
	}
	
	// Update is called once per frame
	void Update () {
		// Alpha drops by speed every frame, so an alpha of 0.5 with speed 0.025 lasts 20 frames.
		color.a -= speed;
		
		if(color.a <= 0.0f) {
			// The parent is destroyed rather than this object, so the script needs a parent.
			Destroy(transform.parent.gameObject);
		}
		
		GetComponent<LineRenderer>().SetColors(color, Color.clear);
	}
}
