using UnityEngine;

/// <summary>
/// Movement is hand-integrated with no physics. Velocities are units per frame applied through
/// Translate, so motion scales with frame rate.
/// </summary>
public class EnemyMovements : MonoBehaviour {
	
	public bool canDamagePlayer;
	public float acceleration;
	public float minSpeed;
	public float maxSpeed;
	public float stoppingDistance;
	public float maxDistance;
	public bool bobUpDown;
	public float bobSpeed;
	public float bobCenter;
	public float bobHeight;
	public bool flip;
	public bool jump;
	public float jumpVelocityX;
	public float jumpVelocityY;
	public float timeBetweenJumps;
	public float groundY;
	public float thudShakePower;
	
	private float velocityX;
	private float velocityY;
	private float speed;
	private float sineStep;
	private float sineValue;
	private bool canJump;
	private Vector3 originalScale;
	private Vector3 invertedScale;
	
	/// <summary>
	/// Starting far in the past means the first jump never waits for timeBetweenJumps.
	/// </summary>
	[HideInInspector]public float timeOfLastJump = -100f;

	// Use this for initialization
	void Start () {

		// Each alien picks its top speed once, between minSpeed and maxSpeed.
		speed = Random.Range(minSpeed, maxSpeed);
		originalScale = transform.localScale;
		// The mirrored scale is stored once so Flip can compare and assign exact values.
		invertedScale = new Vector3 (-originalScale.x, originalScale.y, originalScale.z);
			
	}
	
	// Update is called once per frame
	void Update () {

		if (!Paused.gamePaused) {
			Run_Update();
		}

	}

	void Run_Update () {

		try {

			//Reset attack animation
			if (transform.GetComponent<EnemyHealth>().damageOnTouch) {
				try {
					// The Animator may sit on this object or on child 1; the inner catch tries the
					// child.
					try {GetComponent<Animator>().SetBool("attack", false);}catch{transform.GetChild(1).GetComponent<Animator>().SetBool("attack", false);}
				}catch{}
			}
			
			//Flip Enemy depending on distance away from player
			float dist = transform.position.x - Movement.location.x;
			// Jumping aliens only turn when they jump, not while walking or in the air.
			if (!jump)
			if (flip)
				Flip (dist);
			
			//Allow aliens to teleport to other side if too far away, creating an infinite loop
			if (dist > maxDistance) {
				// A right-side alien beyond maxDistance is placed at player x + maxSpawnDistance;
				// a left-side one goes to player x - maxSpawnDistance. y and z are kept.
				transform.position = new Vector3 (Movement.location.x + GameObject.Find ("mainCamera").GetComponent<SpawnEnemies>().maxSpawnDistance, transform.position.y, transform.position.z);
			} else if (dist < -maxDistance) {
				transform.position = new Vector3 (Movement.location.x - GameObject.Find ("mainCamera").GetComponent<SpawnEnemies>().maxSpawnDistance, transform.position.y, transform.position.z);
			}
			
			//Move towards player and re-calibrate speed
			if (dist > stoppingDistance && !jump) {
				// A positive dist means the alien is right of the player, so it accelerates left,
				// capped at -speed. For example, acceleration 0.01 with speed 0.05 reaches full
				// speed in 5 frames.
				velocityX -= acceleration;
				if (velocityX < -speed) {
					velocityX = -speed;
				}
			}
			
			if (dist < -stoppingDistance && !jump) {
				velocityX += acceleration;
				if (velocityX > speed) {
					velocityX = speed;
				}
			}
			
			//Stop enemy if within stopping distance
			if (Mathf.Abs(dist) <= stoppingDistance && !jump) {
				
				// Damage is allowed only inside stopping distance and is re-decided every frame.
				canDamagePlayer = true; //Allow enemies to hurt player
				velocityX = 0f;
				
				//Enemy attack if distance is too close and enemy does damage on touch
				if (transform.GetComponent<EnemyHealth>().damageOnTouch) {
					try {
						try {GetComponent<Animator>().SetBool("attack", true);}catch{transform.GetChild(1).GetComponent<Animator>().enabled = true; transform.GetChild(1).GetComponent<Animator>().SetBool("attack", true);}
					}catch{}
				}
				
			} else { //else
				canDamagePlayer = false; 
			} //if end
			
			//Enemy bobbing up and down movement
			if (bobUpDown && !jump) {
				// y swings between bobCenter - bobHeight and bobCenter + bobHeight. This
				// overwrites any vertical velocity effect for bobbing aliens.
				sineStep = sineStep + bobSpeed;
				sineValue = Mathf.Sin (sineStep) * bobHeight;
				transform.position = new Vector3 (transform.position.x, bobCenter + sineValue, transform.position.z);
			}
			
			//JUMP!!
			if (canJump && Time.time + Random.Range (0f, 1.1f) - timeOfLastJump > timeBetweenJumps && jump) {
				Jump (dist);
			}
			
			//Move X and Y on basis of gravity and velocities
			transform.Translate (new Vector3 (velocityX, velocityY, 0f));
			
			//Enemy collision with ground
			if (transform.position.y < groundY && !bobUpDown) {
				
				// Snapping exactly to groundY lets the exact == test below match on following
				// frames.
				transform.position = new Vector3 (transform.position.x, groundY, transform.position.z);
				
				if (jump) {
					velocityX = 0;
					velocityY = 0;
					canJump = true;
					try {GetComponent<Animator>().SetBool("jumping", false);}catch{}
					GetComponent<EnemySounds>().SendMessage("Play_Thud");
					CameraShake.Shake (thudShakePower);
					// An alien landing within stopping distance stays on the ground instead of
					// jumping again.
					if (Mathf.Abs(dist) <= stoppingDistance) {
						canJump = false;
					}
				}
				
			} else if (transform.position.y == groundY && jump) { 
				canJump = true;
				
				if (Mathf.Abs(dist) <= stoppingDistance) {
					canJump = false;
				}
				
			} else if (transform.position.y > groundY) {
				
				//Gradually decrease y velocity (to create gravity)
				if (!bobUpDown) {
					// Gravity applies only while above ground and never to bobbing aliens;
					// velocityY drops by the gravity value each frame.
					velocityY -= GlobalVariables.gravity;
				}
				canJump = false;
				
			}
			
		}catch{} //try end

	} //function end
	
	/// <summary>
	/// Horizontal speed toward the player is random between half and full jumpVelocityX; vertical
	/// is likewise between half and full jumpVelocityY. For example, 0.4 gives 0.2–0.4 per frame.
	/// </summary>
	private void Jump (float distanceX) {

		//Make enemies able to jump regardless of move stop distance (less bias)
		try {

			//Adjust direction
			Flip (distanceX);

			//Enemy is in the air, thus cannot jump
			canJump = false;

			//Allow enemy to jump again after a certain amount of time
			timeOfLastJump = Time.time; 

			//Set random coordinates for jump
			if (Movement.location.x > transform.position.x) {
				velocityX = Random.Range (jumpVelocityX/2, jumpVelocityX);
			} else {
				velocityX = -Random.Range (jumpVelocityX/2, jumpVelocityX);
			}
			velocityY = Random.Range (jumpVelocityY/2, jumpVelocityY);

			//Play sound
			GetComponent<EnemySounds>().SendMessage("Play_Jump");	

			//Play animation
			try {GetComponent<Animator>().SetBool("jumping", true);}catch{}

		}catch{}

	} //function end
	
	private void Flip (float distX) {

		//Default when enemy is on the right of the player, inverse when on left
		try {
			// Scale is written only when it differs. An alien right of or level with the player
			// keeps its original scale.
			if (distX >= 0 && transform.localScale != originalScale) {
				transform.localScale = originalScale;
			} else if (distX < 0 && transform.localScale != invertedScale) {
				transform.localScale = invertedScale;
			}
		}catch{}

	}

} //class end
