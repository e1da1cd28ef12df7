/*
 * Keeps this sprite white and copies its alpha from the parent's SpriteRenderer every frame, so it
 * fades along with the parent.
 */
using UnityEngine;

public class MatchParentAlpha : MonoBehaviour {
	private SpriteRenderer sprtParent;
	private SpriteRenderer sprt;

	void Start () {
		sprtParent = transform.parent.GetComponent<SpriteRenderer>();
		sprt = GetComponent<SpriteRenderer>();
	}
	
	void Update () {
		sprt.color = new Color(1, 1, 1, sprtParent.color.a);
	}
}
