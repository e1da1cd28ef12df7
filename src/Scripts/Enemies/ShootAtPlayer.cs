/*
 * Fires lasers from an enemy at a fixed interval. Update compares the time since timeOfLastShot
 * with timeBetweenShots, and FireLaser does nothing while the shared Gunshots holder already has
 * 30 or more children, which caps how many lasers exist at once. Gunslinger-layer enemies
 * alternate between two arms and aim along the arm's rotation, while other shooters fire from one
 * fixed muzzle. Each laser takes its damage from an EnemyHealth and gets a random spread of up to
 * cone degrees either way.
 */
using UnityEngine;

public class ShootAtPlayer : MonoBehaviour {
	
	public float cone;
	public GameObject laser;
	public float timeBetweenShots;
	public float timeOfLastShot;
	
	private int armNumber = 1;

	void Update () {
		
		// timeOfLastShot advances only when FireLaser gets past the holder check, so while the
		// holder is full this retries every frame.
		if (Time.time - timeOfLastShot >= timeBetweenShots) {
			FireLaser ();
		}
		
	}
	
	private void FireLaser() {
		
		if (GameObject.Find ("Gunshots").transform.childCount < 30) {
			
			timeOfLastShot = Time.time;
			Vector3 offset = new Vector3 (0, 0, 0);
			
			//Normal behaviour
			if (GetComponentInChildren<SpriteRenderer> ().sortingLayerName == "Gunslinger") { //If Aliens are gunslingers
				
				// Arm 1 is child 0 and arm 2 is child 1, and the muzzle sits two levels below each
				// arm.
				if (armNumber == 1) offset = transform.GetChild (0).GetChild (0).GetChild (0).position; else offset = transform.GetChild (1).GetChild (0).GetChild (0).position;
				
				Quaternion armrot;
				if (armNumber == 1) armrot = transform.GetChild (0).rotation; else armrot = transform.GetChild (1).rotation;
				
				float randomAngle = Random.Range (-cone, cone); 
				
				//Create laser and initialize damage
				GameObject laserInstance = Instantiate (laser, offset, Quaternion.identity) as GameObject;
				// GetComponentInParent searches this object and then its ancestors for the
				// EnemyHealth that supplies the damage.
				laserInstance.GetComponent<LaserProjectile>().damage = GetComponentInParent<EnemyHealth>().damage;
				
				//Align laser in same direction as arm aiming at player
				if (transform.parent.parent.localScale.x > 0)
					laserInstance.transform.Rotate (armrot.eulerAngles + new Vector3(0, 0, 180)); //NORMAL
				else
					laserInstance.transform.Rotate (new Vector3 (0, 0, 360) - armrot.eulerAngles); //INVERTED
				
				//Add cone to the laser (may exceed arm angle)
				laserInstance.transform.Rotate (new Vector3 (0, 0, randomAngle));
				
				//Play sound effect
				transform.GetChild (armNumber - 1).GetChild (0).GetComponent<AudioSource>().volume = Random.Range (.9f, 1f);
				transform.GetChild (armNumber - 1).GetChild (0).GetComponent<AudioSource>().pitch = Random.Range (.95f, 1.05f);
				transform.GetChild (armNumber - 1).GetChild (0).GetComponent<AudioSource>().Play();
				
				//Send to holder and animate the recoil
				laserInstance.transform.parent = GameObject.Find ("Gunshots").transform;
				transform.GetChild (armNumber - 1).GetComponent<Animator>().SetTrigger("recoil");
				// armNumber cycles 1, 2, 1, 2, so consecutive shots alternate arms, and armNumber
				// - 1 is the arm's child index used above.
				armNumber++;
				if (armNumber == 3)
					armNumber = 1;
				
			} else { //else alien is a normal shooter
				
				try {
					Vector3 pos = transform.GetChild (1).GetChild (0).position;
					
					// Normal shooters spawn the laser at child 1's first child with its rotation,
					// then turn it 180 degrees plus the random spread. Any exception in this block
					// is swallowed after timeOfLastShot has already been set.
					GameObject laserInstance = Instantiate (laser, pos, transform.GetChild (1).GetChild (0).rotation) as GameObject;
					laserInstance.GetComponent<LaserProjectile>().damage = GetComponent<EnemyHealth>().damage;
					
					float randomCone = Random.Range (-cone, cone);
					
					laserInstance.transform.Rotate (new Vector3 (0, 0, 180 + randomCone));
					
					//Play sound effect
					transform.GetChild (1).GetChild (0).GetComponent<AudioSource>().volume = Random.Range (.9f, 1f);
					transform.GetChild (1).GetChild (0).GetComponent<AudioSource>().pitch = Random.Range (.95f, 1.05f);
					transform.GetChild (1).GetChild (0).GetComponent<AudioSource>().Play();
					
					laserInstance.transform.parent = GameObject.Find ("Gunshots").transform;
					
				} catch {}
				
			}
		}
		
	} //end of function

} //end of class
