/*
 * An enemy laser that moves along its local x axis at a speed picked once between minSpeed and
 * maxSpeed. It damages the player on near contact and is removed when it strays too far.
 */
using UnityEngine;

public class LaserProjectile : MonoBehaviour {
	public float minSpeed;
	public float maxSpeed;
	public float maxDistance;
	public int damage;
	
	float speed;
	// Use this for initialization
	void Start () {
		speed = Random.Range(minSpeed, maxSpeed);
	}
	
	// Update is called once per frame
	void Update () {
        if(!Paused.gamePaused) {
	        Run_Update();
        }
	}
	
	void Run_Update () {
		transform.Translate(new Vector3(speed, 0, 0));
		
		// A hit is any position within 0.65 units of Movement.location in the x-y plane.
		// PlayerHealth.takeDamage receives damage and the shot is destroyed.
		if(Vector2.Distance((Vector2)(Movement.location), (Vector2)(transform.position)) <= 0.65f) {
			PlayerHealth.takeDamage(damage);
			Destroy(gameObject);
		}
		
		// The range check tests each axis separately, giving a square of half-width maxDistance
		// around the player.
		if(Mathf.Abs(transform.position.x - Movement.location.x) > maxDistance || Mathf.Abs(transform.position.y - Movement.location.y) > maxDistance) {
			Destroy(gameObject);
		}
	}
}
