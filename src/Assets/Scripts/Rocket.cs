/*
 * A rocket that flies along its local x axis. It explodes with explosionRadius and explosionDamage
 * when it drops to y -1.65 or enters any trigger.
 */
using UnityEngine;

public class Rocket : MonoBehaviour {
	public float speed;
	
	public float explosionDamage;
	public float explosionRadius;
	
	public float maxDistance;

	void Update () {
        if(!Paused.gamePaused) {
	        Run_Update();
        }
	}
	
	void Run_Update () {
		transform.Translate(new Vector3(speed, 0, 0));
		
		if(transform.position.y <= -1.65f) {
			ExplodeRocket();
		}
		
		// Beyond maxDistance from the player on either axis, the rocket is destroyed without
		// exploding.
		if(Mathf.Abs(transform.position.x - Movement.location.x) > maxDistance || Mathf.Abs(transform.position.y - Movement.location.y) > maxDistance) {
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Any trigger overlap detonates it, whatever the other collider is.
	/// </summary>
	void OnTriggerEnter2D (Collider2D collider) {
		ExplodeRocket();
	}
	
	void ExplodeRocket () {
		Explode.Explosion(transform.position, explosionRadius, explosionDamage);
		Destroy(gameObject);
	}
}
