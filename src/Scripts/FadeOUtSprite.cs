/*
 * Lowers the sprite's alpha by speed on each unpaused frame and can slide it along Z toward
 * moveToZ as it fades. Once invisible, the object is destroyed unless deleteOnInvisible is
 * cleared.
 */
using UnityEngine;

public class FadeOUtSprite : MonoBehaviour {

	public float speed;
	public bool moveZ;
	public float moveToZ;

	private float originalZ;
	private float distZ;

	public bool deleteOnInvisible = true;

	void Start () {
		originalZ = transform.position.z;
		distZ = moveToZ - originalZ;
	}

	void Update () {
		if(!Paused.gamePaused){
			Run_Update();
		}
	}

	void Run_Update () {
		GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, GetComponent<SpriteRenderer>().color.a - speed);
		float alpha = GetComponent<SpriteRenderer>().color.a;

		if(moveZ){
			float calcZ;

			if(alpha > 0){
				// Z follows alpha linearly, giving originalZ - 1 - distZ at alpha 1; once alpha
				// reaches zero, Z snaps to moveToZ.
				calcZ = (originalZ-1) - (alpha*distZ);
			}else{
				calcZ = moveToZ;
			}

			transform.position = new Vector3(transform.position.x, transform.position.y, calcZ);
		}

		if(alpha <= 0 && deleteOnInvisible){
			Destroy(gameObject);
		}
	}
}
