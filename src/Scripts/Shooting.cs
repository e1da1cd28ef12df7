/*
 * Drives the player's two-slot weapon each unpaused frame. It reads the current weapon's
 * GunAttributes, sets matching Animator flags on "Arms" and decides from platform and control
 * scheme whether fire input is held. It then fires, swings or finishes a reload for the active
 * slot. Bullets and lasers share a pattern: sound, camera shake, stamping the slot's last-shot
 * time, spending ammo or energy, spawning a tracer, then Fire_Raycast, which applies damage,
 * boss-kill tracking, damage numbers and hitmarkers. Each slot's cooldown and reload are measured
 * from its own static last-shot time.
 */
using UnityEngine;

public class Shooting : MonoBehaviour
{
	/// <summary>
	/// Static so other scripts can read the equipped weapon; both are refreshed from the first
	/// child every frame in Run_Update.
	/// </summary>
	public static GameObject weapon;
	public static GunAttributes attributes;

	/// <summary>
	/// Seconds a touch must be held before it counts as fire input, 0.25 by default.
	/// </summary>
	public float timeAfterJoystickTouchStarted = 0.25f;

	public GameObject hitmarker;
	public Sprite hitmarkerSplat1;
	public Sprite hitmarkerSplat2;
	public Sprite hitmarkerSplat3;
	public GameObject bulletTracer;
	public GameObject laserTracer;
	public GameObject rocket;

	/// <summary>
	/// Per-slot reload flags; while one is true that slot cannot fire, and Run_Update waits out the
	/// reload time.
	/// </summary>
	public static bool reloading_1;
	public static bool reloading_2;
	private bool swinging;

	/// <summary>
	/// -100 makes the first comparison against Time.time already look long past, so the first shot
	/// or touch is not delayed.
	/// </summary>
	public static float tiltTouchStart = -100f;
	public static float timeOfLastShot_1 = -100f; //time of last shot on gun #1
	public static float timeOfLastShot_2 = -100f; //time of last shot on gun #2

	private AudioSource audioReload;
	private AudioSource audioGunshot;
	private AudioClip audioGunshotClip;

	void Start()
	{
		// Statics keep their values across scene loads, so every shared timer and flag is reset
		// here for a new run.
		reloading_1 = false;
		reloading_2 = false;
		timeOfLastShot_1 = -100f;
		timeOfLastShot_2 = -100f;
		swinging = false;
		tiltTouchStart = -100f;

		weapon = transform.GetChild(0).gameObject;
		attributes = weapon.GetComponent<GunAttributes>();

		audioGunshot = GameObject.Find("Audio_Gunshot").GetComponent<AudioSource>();
		audioReload = GameObject.Find("Audio_Reload").GetComponent<AudioSource>();
	}


	void Update()
	{
		if (!Paused.gamePaused)
		{
			Run_Update();
		}
	}


	void Run_Update()
	{
		//Get gun attrbiutes
		weapon = transform.GetChild(0).gameObject;
		attributes = weapon.GetComponent<GunAttributes>();
		audioGunshotClip = attributes.gunshotSound;


		//Animate correct stance
		Animator animatorComponent = GameObject.Find("Arms").GetComponent<Animator>();
		if (Inventory.slot == 1)
			animatorComponent.SetBool("reload", reloading_1);
		else
			animatorComponent.SetBool("reload", reloading_2);

		// After this switch exactly one of the four stance bools is true; a stance not listed
		// leaves the previous flags in place.
		switch (attributes.stance)
		{
			case Stances.handgun:
				animatorComponent.SetBool("handgun", true);
				animatorComponent.SetBool("heavy", false);
				animatorComponent.SetBool("rocket", false);
				animatorComponent.SetBool("sword", false);
				break;

			case Stances.heavy:
				animatorComponent.SetBool("handgun", false);
				animatorComponent.SetBool("heavy", true);
				animatorComponent.SetBool("rocket", false);
				animatorComponent.SetBool("sword", false);
				break;

			case Stances.RPG:
				animatorComponent.SetBool("handgun", false);
				animatorComponent.SetBool("heavy", false);
				animatorComponent.SetBool("rocket", true);
				animatorComponent.SetBool("sword", false);
				break;

			case Stances.sword:
				animatorComponent.SetBool("handgun", false);
				animatorComponent.SetBool("heavy", false);
				animatorComponent.SetBool("rocket", false);
				animatorComponent.SetBool("sword", true);
				break;
				
		}

		//shoot if touching the right joystick
		bool touching = false;
		// Handheld joystick mode needs the right joystick touched (touchID not -1) for at least
		// timeAfterJoystickTouchStarted seconds; tilt mode accepts any touch that long after
		// tiltTouchStart. Desktop uses the left mouse button, replaced by joystick button 11 when
		// ps3_controller is set. Other device types never fire.
		if (SystemInfo.deviceType == DeviceType.Handheld)
		{
			if (SaveData.Controls == ControlScheme.joysticks)
			{
				touching = (GameObject.Find("Right_Joystick").GetComponent<Joystick>().touchID != -1) && (Time.time - GameObject.Find("Right_Joystick").GetComponent<Joystick>().touchStart >= timeAfterJoystickTouchStarted);
			}
			else
			{
				touching = (Input.touchCount > 0) && (Time.time - tiltTouchStart >= timeAfterJoystickTouchStarted);
			}
		}
		else if (SystemInfo.deviceType == DeviceType.Desktop)
		{
			touching = Input.GetMouseButton(0);
			if (GlobalVariables.ps3_controller)
			{
				touching = Input.GetKey("joystick button 11");
			}
		}

		//If on first weapon
		if (Inventory.slot == 1)
		{
			//If touching, shoot repeatedly on time intervals or swing!
			if (touching && !reloading_1)
			{
				// Rapid Fire halves the cooldown: with timeBetweenShots 0.3, shots come every 0.15
				// s instead of 0.3 s. A sword stance swings only when the full cooldown has also
				// passed; otherwise the bullet type picks the shot, and a laser also needs enough
				// energy in this slot.
				bool readyToShoot = (Inventory.activePowerup != "Rapid Fire") && ((Time.time - timeOfLastShot_1) >= attributes.timeBetweenShots);
				bool readyToShootRapidFire = (Inventory.activePowerup == "Rapid Fire") && ((Time.time - timeOfLastShot_1) >= attributes.timeBetweenShots / 2.0f);
				bool readyToSwing = (attributes.stance == Stances.sword) && ((Time.time - timeOfLastShot_1) >= attributes.timeBetweenShots);
				if (readyToShoot || readyToShootRapidFire)
				{
					if (readyToSwing)
					{
						Swing_Sword();
					}
					else if (attributes.bulletType == Bullet_Types.bullet)
					{
						Shoot_Bullet();
					}
					else if (attributes.bulletType == Bullet_Types.laser && Ammo2.currentEnergy_1 >= attributes.energyPerShot && attributes.stance != Stances.sword)
					{
						Shoot_Laser();
					}
					else if (attributes.bulletType == Bullet_Types.rocket)
					{
						Shoot_Rocket();
					}
				}
			}

			//Reload!
			else if (reloading_1)
			{
				// The reload timer runs from the shot that emptied the clip, since that shot
				// stamped timeOfLastShot_1 before Start_Reload. Finishing refills the clip to
				// clipSize and restamps the time, so the next shot still waits one
				// timeBetweenShots.
				bool reloaded = (Inventory.activePowerup != "Rapid Fire") && ((Time.time - timeOfLastShot_1) >= attributes.reloadSpeed);
				bool reloadedRapidFire = (Inventory.activePowerup == "Rapid Fire") && ((Time.time - timeOfLastShot_1) >= attributes.reloadSpeed / 2.0f);
				if (reloaded || reloadedRapidFire)
				{
					reloading_1 = false;
					Ammo2.currentClip_1 = attributes.clipSize;
					timeOfLastShot_1 = Time.time;
				}
			}
		}
		//or on second weapon
		else
		{
			//If touching, shoot repeatedly on time intervals or swing!
			if (touching && !reloading_2)
			{
				// Same as the slot-1 branch, using slot 2's timer, energy and reload flag.
				bool readyToShoot = (Inventory.activePowerup != "Rapid Fire") && ((Time.time - timeOfLastShot_2) >= attributes.timeBetweenShots);
				bool readyToShootRapidFire = (Inventory.activePowerup == "Rapid Fire") && ((Time.time - timeOfLastShot_2) >= attributes.timeBetweenShots / 2.0f);
				bool readyToSwing = (attributes.stance == Stances.sword) && ((Time.time - timeOfLastShot_2) >= attributes.timeBetweenShots);
				if (readyToShoot || readyToShootRapidFire)
				{
					if (readyToSwing)
					{
						Swing_Sword();
					}
					else if (attributes.bulletType == Bullet_Types.bullet)
					{
						Shoot_Bullet();
					}
					else if (attributes.bulletType == Bullet_Types.laser && Ammo2.currentEnergy_2 >= attributes.energyPerShot && attributes.stance != Stances.sword)
					{
						Shoot_Laser();
					}
					else if (attributes.bulletType == Bullet_Types.rocket)
					{
						Shoot_Rocket();
					}
				}
			}

			//Reload!
			else if (reloading_2)
			{
				bool reloaded = (Inventory.activePowerup != "Rapid Fire") && ((Time.time - timeOfLastShot_2) >= attributes.reloadSpeed);
				bool reloadedRapidFire = (Inventory.activePowerup == "Rapid Fire") && ((Time.time - timeOfLastShot_2) >= attributes.reloadSpeed / 2.0f);
				if (reloaded || reloadedRapidFire)
				{
					reloading_2 = false;
					Ammo2.currentClip_2 = attributes.clipSize;
					timeOfLastShot_2 = Time.time;
				}
			}
		}

		//sword hit detection while swinging
		if (swinging)
		{
			// While a swing is active, a ray 0.25 units long is cast every frame toward world
			// right, mirrored when facing left, until an enemy is hit or Stop_Swing runs.
			Fire_Raycast(Vector3.right, 0.25f);
		}
	}


	/// <summary>
	/// Plays the gunshot at random volume and pitch, then shakes the camera by kickBack, or
	/// kickBack / 1.5 under Rapid Fire (kickBack 3 gives 2). It rotates the parent by kickBack
	/// degrees on z, spends one round and starts a reload at zero. Each of bulletsPerShot pellets
	/// gets its own random vertical offset within plus or minus accuracyCone, a tracer rotated to
	/// match, and a 9-unit raycast.
	/// </summary>
	void Shoot_Bullet()
	{
		audioGunshot.volume = Random.Range(0.075f, 0.175f);
		audioGunshot.pitch = Random.Range(0.95f, 1.05f);
		audioGunshot.clip = audioGunshotClip;
		audioGunshot.Play();

		if (Inventory.activePowerup != "Rapid Fire")
		{
			CameraShake.Shake(attributes.kickBack);
		}
		else
		{
			CameraShake.Shake(attributes.kickBack / 1.5f);
		}

		transform.parent.Rotate(0.0f, 0.0f, attributes.kickBack);


		if (Inventory.slot == 1)
		{
			timeOfLastShot_1 = Time.time;
			Ammo2.currentClip_1--;

			if (Ammo2.currentClip_1 <= 0)
				Start_Reload();
		}
		else
		{
			timeOfLastShot_2 = Time.time;
			Ammo2.currentClip_2--;

			if (Ammo2.currentClip_2 <= 0)
				Start_Reload();
		}

		for (int shot = 0; shot < attributes.bulletsPerShot; shot++)
		{
			//draw tracer
			float yOffset = Random.Range(-attributes.accuracyCone, attributes.accuracyCone);
			Vector3 direction = new Vector3(weapon.transform.right.x, weapon.transform.right.y + yOffset, weapon.transform.right.z);
			// Tracers are parented under "Gunshots"; when facing left the rotation is mirrored by
			// subtracting the offset angle and the body's angles from 270 instead of adding them.
			GameObject obj = Instantiate(bulletTracer, weapon.transform.GetChild(0).position, Quaternion.identity) as GameObject;
			if (Movement.facingRight)
			{
				obj.transform.Rotate(new Vector3(0.0f, 0.0f, yOffset * 53.0f));
				obj.transform.Rotate(transform.rotation.eulerAngles - new Vector3(0.0f, 0.0f, 90.0f));
			}
			else
			{
				obj.transform.Rotate(new Vector3(0.0f, 0.0f, 270.0f - yOffset * 53.0f) - transform.rotation.eulerAngles);
			}
			obj.transform.parent = GameObject.Find("Gunshots").transform;

			//fire raycast at an enemy
			Fire_Raycast(direction, 9.0f);
		}
	}


	/// <summary>
	/// Works like Shoot_Bullet but spends energyPerShot from the slot's energy instead of a round,
	/// adds no recoil rotation and never starts a reload.
	/// </summary>
	void Shoot_Laser()
	{
		audioGunshot.volume = Random.Range(0.100f, 0.200f);
		audioGunshot.pitch = Random.Range(0.95f, 1.05f);

		audioGunshot.clip = audioGunshotClip;
		audioGunshot.Play();

		if (Inventory.activePowerup != "Rapid Fire")
		{
			CameraShake.Shake(attributes.kickBack);
		}
		else
		{
			CameraShake.Shake(attributes.kickBack / 1.5f);
		}

		if (Inventory.slot == 1)
		{
			timeOfLastShot_1 = Time.time;
			Ammo2.currentEnergy_1 -= attributes.energyPerShot;
		}
		else
		{
			timeOfLastShot_2 = Time.time;
			Ammo2.currentEnergy_2 -= attributes.energyPerShot;
		}

		for (int shot = 0; shot < attributes.bulletsPerShot; shot++)
		{
			//draw tracer
			float yOffset = Random.Range(-attributes.accuracyCone, attributes.accuracyCone);
			Vector3 direction = new Vector3(weapon.transform.right.x, weapon.transform.right.y + yOffset, weapon.transform.right.z);


			// A weapon named "Pulse Cannon" gets a laserTracer attached to its first child with no
			// random spread on the visual, rescaled to 12 by 5 when facing left; other lasers
			// reuse bulletTracer stretched to laserWidth.
			GameObject obj;
			//SPECIAL CASE - Pulse Cannon
			if (weapon.name == "Pulse Cannon")
			{
				if (Movement.facingRight)
				{
					obj = Instantiate(laserTracer, weapon.transform.GetChild(0).position, Quaternion.identity) as GameObject;
					obj.transform.Rotate(transform.rotation.eulerAngles - new Vector3(0.0f, 0.0f, 90.0f));
					obj.transform.parent = weapon.transform.GetChild(0);
				}
				else
				{

					obj = Instantiate(laserTracer, weapon.transform.GetChild(0).position, Quaternion.identity) as GameObject;
					obj.transform.Rotate(transform.rotation.eulerAngles - new Vector3(0.0f, 0.0f, 90.0f));
					obj.transform.parent = weapon.transform.GetChild(0);
					obj.transform.localScale = new Vector3(12.0f, 5.0f, 1.0f);
				}
			}
			//OTHER LASERS
			else
			{
				obj = Instantiate(bulletTracer, weapon.transform.GetChild(0).position, Quaternion.identity) as GameObject;
				obj.transform.localScale = new Vector3(3.0f, attributes.laserWidth, 1.0f);
				if (Movement.facingRight)
				{
					obj.transform.Rotate(new Vector3(0.0f, 0.0f, yOffset * 53.0f));
					obj.transform.Rotate(transform.rotation.eulerAngles - new Vector3(0.0f, 0.0f, 90.0f));
				}
				else
				{
					obj.transform.Rotate(new Vector3(0.0f, 0.0f, 270.0f - yOffset * 53.0f) - transform.rotation.eulerAngles);
				}
				obj.transform.parent = GameObject.Find("Gunshots").transform;
			}

			//fire raycast at an enemy
			Fire_Raycast(direction, 9.0f);
		}
	}


	/// <summary>
	/// Spends a round like Shoot_Bullet but spawns the rocket prefab instead of casting a ray, so
	/// any damage from it happens outside this method; the magenta ray only draws the aim for
	/// debugging.
	/// </summary>
	void Shoot_Rocket()
	{
		//draw tracer
		float yOffset = Random.Range(-attributes.accuracyCone, attributes.accuracyCone);
		Vector3 direction = new Vector3(weapon.transform.right.x, weapon.transform.right.y + yOffset, weapon.transform.right.z);

		audioGunshot.volume = Random.Range(0.100f, 0.200f);
		audioGunshot.pitch = Random.Range(0.95f, 1.05f);
		audioGunshot.clip = audioGunshotClip;
		audioGunshot.Play();

		if (Inventory.activePowerup != "Rapid Fire")
		{
			CameraShake.Shake(attributes.kickBack);
		}
		else
		{
			CameraShake.Shake(attributes.kickBack / 1.5f);
		}

		//Decrement ammo
		if (Inventory.slot == 1)
		{
			timeOfLastShot_1 = Time.time;
			Ammo2.currentClip_1--;

			//and maybe reload
			if (Ammo2.currentClip_1 <= 0)
				Start_Reload();
		}
		else
		{
			timeOfLastShot_2 = Time.time;
			Ammo2.currentClip_2--;

			//and maybe reload
			if (Ammo2.currentClip_2 <= 0)
				Start_Reload();
		}

		GameObject obj = Instantiate(rocket, weapon.transform.GetChild(0).position, Quaternion.identity) as GameObject;
		if (Movement.facingRight)
		{
			obj.transform.Rotate(new Vector3(0.0f, 0.0f, yOffset * 53.0f));
			obj.transform.Rotate(transform.rotation.eulerAngles - new Vector3(0.0f, 0.0f, 90.0f));
		}
		else
		{
			obj.transform.Rotate(new Vector3(0.0f, 0.0f, 270.0f - yOffset * 53.0f) - transform.rotation.eulerAngles);
		}
		obj.transform.parent = GameObject.Find("Gunshots").transform;

		if (Movement.facingRight)
		{
			Debug.DrawRay(weapon.transform.GetChild(0).position, direction * 5f, Color.magenta, 1.0f);
		}
		else
		{
			Debug.DrawRay(weapon.transform.GetChild(0).position, new Vector3(-direction.x, direction.y, direction.z) * 5f, Color.magenta, 1.0f);
		}
	}


	/// <summary>
	/// Stamps the slot's shot time and raises the "swing" animator bool. CancelInvoke drops any
	/// pending Stop_Swing, along with any other Invoke on this component, so each new swing
	/// restarts the 0.33 s window.
	/// </summary>
	void Swing_Sword()
	{
		audioGunshot.volume = Random.Range(0.100f, 0.200f);
		audioGunshot.clip = audioGunshotClip;
		audioGunshot.Play();

		if (Inventory.slot == 1)
		{
			timeOfLastShot_1 = Time.time;
		}
		else
		{
			timeOfLastShot_2 = Time.time;
		}

		GameObject.Find("Arms").GetComponent<Animator>().SetBool("swing", true);
		swinging = true;
		CancelInvoke();
		Invoke("Stop_Swing", 0.33f);
	}

	void Stop_Swing()
	{
		GameObject.Find("Arms").GetComponent<Animator>().SetBool("swing", false);
		swinging = false;
	}


	/// <summary>
	/// Non-laser types lock the active slot until Run_Update sees reloadSpeed elapse, and play the
	/// weapon's reloadSound.
	/// </summary>
	void Start_Reload()
	{
		//laser, plasma rifle, and chainsaw sword "reload" automatically
		if (attributes.bulletType != Bullet_Types.laser)
		{
			if (Inventory.slot == 1)
			{
				reloading_1 = true;
				audioReload.clip = attributes.reloadSound;
				audioReload.Play();
			}
			else
			{
				reloading_2 = true;
				audioReload.clip = attributes.reloadSound;
				audioReload.Play();
			}
		}
	}

	/// <summary>
	/// Casts from the weapon's first child along dir, with x mirrored when facing left, for at most
	/// dist units, and damages every collider tagged "Enemy" on the ray, not just the nearest.
	/// </summary>
	void Fire_Raycast(Vector3 dir, float dist)
	{
		//fire raycast at an enemy
		RaycastHit2D[] hits;
		if (Movement.facingRight)
		{
			hits = Physics2D.RaycastAll(weapon.transform.GetChild(0).position, dir * dist, dist);
			Debug.DrawRay(weapon.transform.GetChild(0).position, dir * dist, new Color(1.0f, 0.0f, 1.0f, 0.4f), 1.0f);
		}
		else
		{
			hits = Physics2D.RaycastAll(weapon.transform.GetChild(0).position, new Vector3(-dir.x, dir.y, dir.z) * dist, dist);
			Debug.DrawRay(weapon.transform.GetChild(0).position, new Vector3(-dir.x, dir.y, dir.z) * dist, new Color(1.0f, 0.0f, 1.0f, 0.4f), 1.0f);
		}

		foreach (var hit in hits)
		{
			if (hit.collider != null && hit.transform.tag == "Enemy")
			{
				swinging = false; //a sword swing hits once
				hit.transform.GetComponent<EnemySounds>().SendMessage("Play_Shot");

				// Random.Range with ints excludes the upper bound, so the +1 makes maxDamage
				// reachable: min 5 and max 10 yields 5 through 10.
				int damage = Random.Range(attributes.minDamage, attributes.maxDamage + 1);
				hit.collider.GetComponent<EnemyHealth>().health -= damage;

				// Counts a boss kill only on the hit that takes health from above zero to zero or
				// below. Example: health 3 and damage 7 leave -4, and -4 + 7 = 3 > 0, so it
				// counts; a later hit of 5 gives -9, and -9 + 5 = -4, so it does not.
				if (hit.transform.name == "Enemy_Boss(Clone)" && hit.collider.GetComponent<EnemyHealth>().health <= 0 && hit.collider.GetComponent<EnemyHealth>().health + damage > 0)
				{
					SaveData.BossKills++;
					if (Social.localUser.authenticated && Application.isMobilePlatform)
					{
						Social.ReportProgress("achievement_killboss", 100.0f, (bool result) =>
						{
							if (result)
							{
								print("Submitted achievement: Killed a Boss");
							}
							else
							{
								print("Failed submission: Killed a Boss");
							}
						});
					}
				}

				//damage numbers
				Vector3 offset = new Vector3(hit.point.x, hit.point.y, -3.0f);
				// The damage number spawns at the hit point converted to screen space and moves
				// under "Text_HUD" as the last sibling, so it draws on top.
				GameObject damageParticle = Instantiate(GlobalVariables.particleText, GameObject.Find("mainCamera").GetComponent<Camera>().WorldToScreenPoint(offset), Quaternion.Euler(Vector3.right)) as GameObject;
				damageParticle.transform.SetParent(GameObject.Find("Text_HUD").transform, true);
				damageParticle.transform.SetAsLastSibling();
				damageParticle.GetComponent<UnityEngine.UI.Text>().text = "-" + damage.ToString();
				damageParticle.GetComponent<UnityEngine.UI.Text>().color = new Color(0.95f, 0.0f, 0.0f);

				//hitmarker
				int hitmarkerRotation = Random.Range(0, 360);
				// Each hitmarker gets a random rotation and one of three splat sprites;
				// Random.Range(0, 3) returns 0, 1 or 2.
				GameObject hitmark = Instantiate(hitmarker, new Vector3(hit.point.x, hit.point.y, -3.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, hitmarkerRotation))) as GameObject;

				int hitSplat = Random.Range(0, 3);
				if (hitSplat == 0)
					hitmark.GetComponent<SpriteRenderer>().sprite = hitmarkerSplat1;
				else if (hitSplat == 1)
					hitmark.GetComponent<SpriteRenderer>().sprite = hitmarkerSplat2;
				else if (hitSplat == 2)
					hitmark.GetComponent<SpriteRenderer>().sprite = hitmarkerSplat3;
			}
		}
	}
}
