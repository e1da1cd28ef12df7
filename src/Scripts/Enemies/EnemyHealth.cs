/*
 * Tracks an enemy's hit points and scales its health bar each frame. When health reaches zero it
 * runs a one-time death sequence: it updates the kill and alive counters, plays the death sound,
 * drops ore and maybe a pickup, then flashes the sprites red, gray and black. The object is
 * destroyed a tenth of a second later, and the dead flag stops Die from running again during that
 * delay.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour {
	
	public float maxHealth;
	public int health;
	public int damage;
	public int dropSpaceOre = 1;
	public bool damageOnTouch = false;
	
	private bool dead = false;
	private SpriteRenderer[] sprts;
	
	// Use this for initialization
	void Start () {
		
		sprts = GetComponentsInChildren<SpriteRenderer>();
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Handling when an alien is killed
		try {
			if (health <= 0 && !dead) {
				Die (); // Kill the alien. ugh! :[
			} else if (health > 0) {
				// health is an int but maxHealth is a float, so the result keeps its fraction: 50
				// of 200 gives 0.25, and the bar's x scale becomes 0.23.
				float percent = health / maxHealth;
				transform.GetChild(0).GetChild(0).localScale = new Vector3 (percent - .02f, transform.GetChild(0).GetChild(0).localScale.y, transform.GetChild(0).GetChild(0).localScale.z);
			}
		}catch{
			print("ERROR: EnemyHealth.cs - Update");
		}
	}

	private void Die() //turn off alien, play animation
	{

		try {
		
			dead = true; // Alien is dead. w00t! :]
		
			// Add kill to player
			if (PlayerHealth.health > 0) {
				// Kills count toward the round and lifetime totals only while the player is still
				// alive.
				Inventory.killsThisRound++;
				SaveData.TotalKills++;
			}
		
			// Check alive aliens
			SpawnEnemies.aliveAliens--;

			// Play death sound
			GetComponent<EnemySounds>().SendMessage("Play_Die");
			
			//Drop Space Ore
			int randomSpaceOre;
			for (int i = 0; i < dropSpaceOre; i ++) {
				// The int overload of Random.Range excludes its upper bound, so each ore is type 1
				// or type 2 with equal odds.
				randomSpaceOre = Random.Range (1,3);
				if (randomSpaceOre == 1)
					Instantiate (GlobalVariables.spaceOre1, transform.position, Quaternion.Euler(Vector3.right));
				else
					Instantiate (GlobalVariables.spaceOre2, transform.position, Quaternion.Euler(Vector3.right));
			}
			
			//Drop pickups
			int randomPowerup = Random.Range (0,1000);
			// The roll runs from 0 to 999. A 0 drops a nuke (1 in 1000). A roll of 1 to 25 drops
			// health while player health is under 1000. A roll of 51 to 60 drops rapid fire, and
			// 61 to 70 a shield, only when no powerup is active. Any other roll drops nothing.
			if (randomPowerup == 0)
				Instantiate (GlobalVariables.nukePickup, transform.position, Quaternion.Euler(Vector3.right));
			else if (randomPowerup >= 1 && randomPowerup < 26 && PlayerHealth.health < 1000)
				Instantiate (GlobalVariables.healthPickup, transform.position, Quaternion.Euler(Vector3.right));
			else if (randomPowerup >= 51 && randomPowerup < 61 && Inventory.activePowerup == string.Empty)
				Instantiate (GlobalVariables.rapidFirePowerup, transform.position, Quaternion.Euler(Vector3.right));
			else if (randomPowerup >= 61 && randomPowerup < 71 && Inventory.activePowerup == string.Empty)
				Instantiate (GlobalVariables.shieldPowerup, transform.position, Quaternion.Euler(Vector3.right));
			
			//Turn off healthbar
			Destroy (transform.GetChild(0).gameObject);
			
			// Change color on death
			foreach (SpriteRenderer a in sprts) {
				try { 
					a.color = Color.red; 
				}
				catch {}
			}
			
			// The color steps come about 0.033 seconds apart. The color methods skip renderers
			// that are already destroyed, and KillAlien removes the whole object after the last
			// step.
			Invoke ("ChangeColorTo2", .033f);
			Invoke ("ChangeColorTo3", .066f);
			Invoke ("KillAlien", .1f);

		} catch (System.Exception e) {
			print("ERROR: EnemyHealth.cs - Die - " + e.ToString());
		}
			
	}	
	
	private void ChangeColorTo2() {
		foreach (SpriteRenderer a in sprts) {
			if (a != null) {
				a.color = Color.gray;
			}
		}
	}
	
	private void ChangeColorTo3() {	
		foreach (SpriteRenderer a in sprts) {
			if (a != null) {
				a.color = Color.black;
			}
		}

	}
	
	private void KillAlien() {
		try {
			Destroy (gameObject);
		}catch{
			print("ERROR: EnemyHealth.cs - KillAlien");
		}
	}

}
