/*
 * Hurts the player when enemies touch it. On each frame that is unpaused and not invincible, it
 * gathers colliders within damageRadius. Each Enemy-tagged one whose EnemyHealth allows touch
 * damage deals its damage, is sent a Flip message and is set to attack.
 */
using UnityEngine;

public class TakeDamage : MonoBehaviour {

    public float damageRadius;
    public bool invincible;


	void Update () {

	    if(Paused.gamePaused == false && invincible == false) {
	    	
			Run_Update();
		
		}
	
	}


	void Run_Update() {

		Collider2D[] cols = Physics2D.OverlapCircleAll((Vector2)transform.position, damageRadius);
			
		for(int i = 0; i < cols.Length; i++) {
			// This repeats on every frame that the enemy stays inside the circle.
			if(cols[i].tag == "Enemy" && cols[i].gameObject.GetComponent<EnemyHealth>().damageOnTouch) {
					
				PlayerHealth.takeDamage(cols[i].gameObject.GetComponent<EnemyHealth>().damage);
				
				
				// Flip the enemy
				if(Movement.location.x > cols[i].transform.position.x) {
					// The Flip argument is negative when the player is to the enemy's right and
					// positive otherwise.
					cols[i].gameObject.SendMessage("Flip", -0.01f);
				} else {
					cols[i].gameObject.SendMessage("Flip", 0.01f);
				}


				// Play the attack animation
				try {
					// The Animator may sit on the enemy or on its second child, and the outer
					// catch ignores the case where neither exists.
					try {
						cols[i].gameObject.GetComponent<Animator>().SetBool("attack", true);
					} catch {
						cols[i].transform.GetChild(1).GetComponent<Animator>().SetBool("attack", true);
					}
				} catch {
				}
			}
		}


	
	}	
}
