/*
 * A pickup that drifts, falls and bounces on a ground line, is pulled toward the player when
 * close, and on contact applies its effect and destroys itself. Start adds random variance to the
 * configured velocities once. Each unpaused frame, Run_Update measures the offset to the static
 * Movement.location and then picks magnet motion or friction plus gravity. It then clamps the
 * velocity, moves, bounces and finally checks for collection. Effects are written straight into
 * shared static state: PlayerHealth.health, SaveData counters, Ammo2 energy and Inventory powerup
 * fields. While health is zero or less, the offsets stay zero and both the magnet and collect
 * checks fail, so the pickup only slows and falls.
 */
using UnityEngine;
using UnityEngine.UI;

public class Collect : MonoBehaviour {

	public ObjectType objectType;
	public float collectDistance;
	public float magnetDistance;
	public float magnetPower; 
	public float velocityX;
	public float velocityY;
	public float velocityXvariance;
	public float velocityYvariance;
	public float velocityXmax;
	public float velocityYmax;
	public float velocityFriction;
	
	public float groundY;
	
	public AudioClip audioClip;

	void Start () {
		// Variance is applied once, so each spawned pickup starts a little differently; for
		// example, velocityX 0.05 with variance 0.02 starts anywhere from 0.03 to 0.07.
		velocityX += Random.Range(-velocityXvariance, velocityXvariance);
		velocityY += Random.Range(-velocityYvariance, velocityYvariance);
	
	}
	
	void Update () {
        if(!Paused.gamePaused) {
	        Run_Update();
        }
	}
	
	void Run_Update () {
		float diffX = 0.0f;
		float diffY = 0.0f;
		
		if(PlayerHealth.health > 0) {
			diffX = Movement.location.x - transform.position.x;
			diffY = Movement.location.y - transform.position.y;
		}
	
		// Only the horizontal offset decides the magnet. Within range the sprite is made fully
		// opaque and velocity grows by the offset times magnetPower each frame, so diffX 2 with
		// magnetPower 0.01 adds 0.02 per frame toward the player. Downward speed is capped only in
		// this branch; the upward cap below applies in both.
		if(Mathf.Abs(diffX) <= magnetDistance && PlayerHealth.health > 0) {
			GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 1.0f);
			velocityX += diffX * magnetPower;
			velocityY += diffY * magnetPower;
			if(velocityY < -velocityYmax) {
				velocityY = -velocityYmax;
			}
		}
		else {
			// Outside the magnet, friction moves velocityX toward zero without crossing it: 0.05
			// with friction 0.02 goes 0.03, then 0.01, then 0.
			if(velocityX > 0.0f) {
	            velocityX -= velocityFriction;
	            if(velocityX < 0.0f) {
		            velocityX = 0.0f;
	            }
            }
            else if(velocityX < 0.0f) {
	            velocityX += velocityFriction;
	            if(velocityX > 0.0f) {
		            velocityX = 0.0f;
	            }
            }
			// Gravity only acts while the pickup is above groundY.
			if(transform.position.y > groundY) {
				velocityY -= GlobalVariables.gravity;
			}
        }

        if(velocityX > velocityXmax) {
	        velocityX = velocityXmax;
        }

		if(velocityX < -velocityXmax) {
	        velocityX = -velocityXmax;
        }

		if(velocityY > velocityYmax) {
			velocityY = velocityYmax;
		}

		transform.Translate(new Vector3(velocityX, velocityY, 0));
		
		// Dropping below groundY snaps the pickup to the ground at z -3 and reverses half its
		// vertical speed, so each bounce is weaker than the last.
		if(transform.position.y < groundY) {
			transform.position = new Vector3(transform.position.x, groundY, -3);
			velocityY = -velocityY/2.0f;
		}

		// Collection needs both offsets under collectDistance, which is a square box around the
		// player rather than a circle.
		if(Mathf.Abs(diffX) < collectDistance && Mathf.Abs(diffY) < collectDistance && PlayerHealth.health > 0) {
			GameObject soundInstance = Instantiate(GlobalVariables.soundobj, transform.position, transform.rotation) as GameObject;
			soundInstance.GetComponent<AudioSource>().clip = audioClip;
			soundInstance.GetComponent<AudioSource>().volume = Random.Range(0.2f,0.3f);
			soundInstance.GetComponent<AudioSource>().Play();
			
			// The floating label is spawned at the pickup's screen position under the HUD. Non-ore
			// pickups tint it cyan and count toward TotalPowerups.
			GameObject particleText = Instantiate(GlobalVariables.particleText, GameObject.Find("mainCamera").GetComponent<Camera>().WorldToScreenPoint(transform.position), Quaternion.Euler(Vector3.right)) as GameObject;
			particleText.transform.SetParent(GameObject.Find("Text_HUD").transform, true);
			particleText.transform.SetAsLastSibling();
			if(objectType != ObjectType.ore) {
				SaveData.TotalPowerups++;
				particleText.GetComponent<Text>().color = new Color(0.0f, 1.0f, 1.0f, 1.0f);
			}
			if(objectType == ObjectType.ore) {
				SaveData.SpaceOre++;
				
				if(Social.localUser.authenticated && Application.isMobilePlatform) {
					// The equality checks make each achievement report only from the pickup that
					// brings SpaceOre to exactly 500 or exactly 1000.
					if(SaveData.SpaceOre == 500) {
				        Social.ReportProgress("achievement_500spaceore_1game",100.0f,result => {
				            if (result)
				                print("Submitted achievement: Collected 500 ore in 1 game");
					        else
					            print("Failed submission: Collected 500 ore in 1 game");
				        });
					}
					if(SaveData.SpaceOre == 1000) {
					    Social.ReportProgress("achievement_1000spaceore_1game",100.0f,result => {
				            if (result)
				                print("Submitted achievement: Collected 1000 ore in 1 game");
					        else
					            print("Failed submission: Collected 1000 ore in 1 game");
					    });
					}
				}

				SaveData.TotalSpaceOre++;
				// Ore also heals 5 and adds 5 energy to the active slot (slot 1, otherwise slot
				// 2), capped at 100.
				PlayerHealth.health += 5;
				
				if(Inventory.slot == 1) {
					Ammo2.currentEnergy_1 = Mathf.Min(Ammo2.currentEnergy_1 + 5.0f, 100.0f);
				}
				else {
					Ammo2.currentEnergy_2 = Mathf.Min(Ammo2.currentEnergy_2 + 5.0f, 100.0f);
				}
				
				particleText.GetComponent<Text>().text = "+1";
				particleText.GetComponent<Text>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);	
				
				// A second label appears near the lower-right corner of the screen, and the
				// character's particle system is restarted.
				GameObject cornerParticleText = Instantiate(GlobalVariables.particleText, new Vector3(Screen.width - Random.Range(50,70), Random.Range(50,60), 0.0f), Quaternion.Euler(Vector3.right)) as GameObject;
				cornerParticleText.transform.SetParent(GameObject.Find("Text_HUD").transform, true);
				cornerParticleText.transform.SetAsLastSibling();
				cornerParticleText.GetComponent<Text>().text = "+1";
				cornerParticleText.GetComponent<Text>().color = new Color(1.0f, 1.0f, 0.0f, 1.0f);	
				
				GameObject.Find("Character").GetComponent<ParticleSystem>().Stop();
				GameObject.Find("Character").GetComponent<ParticleSystem>().Play();
			}
			else if(objectType == ObjectType.health) {
				PlayerHealth.health += 200;
				particleText.GetComponent<Text>().text = "Health";
			}
			else if(objectType == ObjectType.rapidFire) {
				Inventory.activePowerup = "Rapid Fire";
				Inventory.powerupStart = Time.time;
				GameObject.Find("Powerup_Display").GetComponent<PowerupDisplay>().SendMessage("ChangeSprite");
				particleText.GetComponent<Text>().text = "Rapid Fire";
			}
			else if(objectType == ObjectType.nuke) {
				Explode.Explosion(transform.position, 25.0f, 1000.0f);
				particleText.GetComponent<Text>().text = "Nuke";
				
				if(Social.localUser.authenticated && Application.isMobilePlatform) {
					Social.ReportProgress("achievement_collectnuke",100.0f,result => {
				        if (result)
				            print("Submitted achievement: Collected a Nuke");
					    else
					        print("Failed submission: Collected a Nuke");
					});
				}
			}
			else if(objectType == ObjectType.shield) {
				Inventory.activePowerup = "Shield";
				Inventory.powerupStart = Time.time;
				GameObject.Find("Powerup_Display").GetComponent<PowerupDisplay>().SendMessage("ChangeSprite");
				particleText.GetComponent<Text>().text = "Shield";
			}
			
			// Health is capped at 1000 after any effect, so a health pickup taken at 900 yields
			// 1000, not 1100.
			if(PlayerHealth.health > 1000) {
				PlayerHealth.health = 1000;
			}
			
			// Destroying the pickup here ensures its effect is applied only once.
			Destroy(gameObject);
		}		
	}
}
