/*
 * A thrown grenade that falls under gravity, bounces on groundY while spinning its first child,
 * and explodes 0.75 seconds after it was created. Start sets its velocity once, from a random
 * range plus the character's horizontal speed. Each unpaused frame, Run_Update applies spin
 * friction, then gravity or a bounce, then moves the grenade and checks the fuse.
 */
using UnityEngine;

public class Grenade : MonoBehaviour {
	public float groundY;
	public float velocityXmin;
	public float velocityXmax;
	public float velocityYmin;
	public float velocityYmax;
	public float velocityRotate;
	public float velocityRotateFriction;
	
	private float timeCreated;
	private float velocityX;
	private float velocityY;

	// Use this for initialization
	void Start () {
		timeCreated = Time.time;
		
		velocityX = Random.Range(velocityXmin, velocityXmax);
		velocityY = Random.Range(velocityYmin, velocityYmax);
		
		if(Movement.facingRight) {
			velocityX += GameObject.Find("Character").GetComponent<Movement>().velocityX;
		}
		else {
			// When facing left, the character speed is subtracted and the result negated; for
			// example, a random 0.1 with character velocityX 0.02 gives -(0.1 - 0.02) = -0.08.
			velocityX -= GameObject.Find("Character").GetComponent<Movement>().velocityX;
			velocityX *= -1.0f;
		}
	}
	
	// Update is called once per frame
	void Update () {
        if(!Paused.gamePaused) {
	        Run_Update();
        }
	}
	
	void Run_Update () {
		if(velocityRotate > 0.0f) {
            velocityRotate -= velocityRotateFriction;
            if(velocityRotate < 0.0f) {
	            velocityRotate = 0.0f;
            }
        }
        else if(velocityRotate < 0.0f) {
	        velocityRotate += velocityRotateFriction;
	        if(velocityRotate > 0.0f) {
		        velocityRotate = 0.0f;
	        }
        }
		
		// Gravity only acts above groundY. At exactly groundY, neither branch changes the
		// velocity.
		if(transform.position.y > groundY) {
			velocityY -= GlobalVariables.gravity;
        }
        else {
	        if(transform.position.y < groundY) {
				// On each bounce, horizontal speed halves and vertical speed reverses at half
				// strength. The impact sound plays only for falls faster than 0.011 per frame.
				transform.position = new Vector3(transform.position.x, groundY, -3);
				velocityX = velocityX/2.0f;
				if(velocityY <= -0.011f) {
					GetComponent<AudioSource>().Play();
				}
				velocityY = -velocityY/2.0f;
				// Rolling faster than 0.025 kicks the spin by 10 against the direction of travel,
				// and the friction above slows it back to zero.
				if(velocityX > 0.025f) {
					velocityRotate -= 10.0f;
				}
				else if(velocityX < -0.025f) {
					velocityRotate += 10.0f;
				}
			}
        }
        
		transform.Translate(new Vector3(velocityX, velocityY, 0));
		transform.GetChild(0).Rotate(new Vector3(0.0f, 0.0f, velocityRotate));
		
		// The fuse is measured from the Time.time recorded in Start, and the grenade explodes with
		// radius 3 and damage 300.
		if(Time.time - timeCreated >= 0.75f) {
			Explode.Explosion(transform.position, 3.0f, 300.0f);
			Destroy(gameObject);
		}
	}
}
