/*
 * Fades the attached UI Image by speed every frame, forcing its colour to black as it goes.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeOutUI_Image : MonoBehaviour {

	public float speed;
	
	void Update () {
		transform.GetComponent<Image>().color = new Color(0,0,0, transform.GetComponent<Image>().color.a - speed);
	}
}
