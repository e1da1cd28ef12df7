/*
 * Each unpaused frame, spins the effect around z, moves it along z and lowers the alpha of every
 * SpriteRenderer on it or its children by fadeSpeed. The whole object is destroyed as soon as any
 * one of those sprites reaches zero alpha.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {
	public float rotateSpeed;
	public float moveZspeed;
	public float fadeSpeed;
	SpriteRenderer[] sprites;
	
	// Use this for initialization
	void Start () {
		sprites = GetComponentsInChildren<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
        if(!Paused.gamePaused) {
	        Run_Update();
        }
	}
	
	void Run_Update () {
		transform.Rotate(new Vector3(0.0f, 0.0f, rotateSpeed));
		transform.Translate(new Vector3(0.0f, 0.0f, moveZspeed));
		
		foreach(SpriteRenderer sprite in sprites) {
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, sprite.color.a - fadeSpeed);
			if(sprite.color.a <= 0.0f) {
				Destroy(gameObject);
			}
		}
	}
}
