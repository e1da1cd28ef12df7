/*
 * Moves the player each frame from keyboard, controller, tilt or on-screen joystick input and
 * applies simple gravity against a fixed ground height. It triggers jumps with booster effects and
 * mirrors the sprite toward the facing that Aiming writes. Start publishes the controller setting,
 * position and GameObject to statics that other scripts read. Nothing runs while paused or once
 * health is zero or below.
 */
using UnityEngine;

public class Movement : MonoBehaviour 
{
	Vector3 rightScale=new Vector3(.5f,.5f,1f);
	Vector3 leftScale=new Vector3(-.5f,.5f,1f);
	
	public bool UsePs3Controller;
	public float speed;
	public float groundY;
	public float jumpVelocity;
	public float velocityX;
	
	float velocityY;
	bool canJump;
	
	public static GameObject player;
	public static Vector3 location;
	public static bool facingRight=true;

	void Start ()
	{
		//sets the needed gameplay variables
		GlobalVariables.ps3_controller=UsePs3Controller;
		
		location = transform.position;
		facingRight=true;
		player=this.gameObject;
	}
	
	void Update () 
	{
		if(!Paused.gamePaused && PlayerHealth.health>0)
		{
			Run_Update();
		}
	}
	void Run_Update ()
	{
		bool jump = false;
		
		//if on a computer
		//set some variables up if you are using a computer
		if(SystemInfo.deviceType==DeviceType.Desktop)
		{
			velocityX=0;
			
			// Holding both a and d cancels to zero. When the controller flag is set, the branch
			// below replaces both keyboard results.
			if(Input.GetKey("a") && !Input.GetKey("d"))
			{
				velocityX=-speed;
			}
			if(Input.GetKey("d") && !Input.GetKey("a"))
			{
				velocityX=speed;
			}
			
			jump=Input.GetKey("space");
			
			if(GlobalVariables.ps3_controller==true)
			{
				velocityX=Input.GetAxis("Horizontal")*speed;
				jump=Input.GetKey("joystick button 14");
			}
		}
		//if on a phone
		else if(SystemInfo.deviceType==DeviceType.Handheld)
		{
			//gyroscope controls
			if(SaveData.Controls==ControlScheme.tilt)
			{
				velocityX=Input.gyro.gravity.x * speed*1.25f;
			
				foreach(Touch touch1 in Input.touches)
				{
					//if the touch is down
					if(touch1.phase==TouchPhase.Began)
					{
						//find the distance between the touch and the player
			
						float X=touch1.position.x-Camera.main.WorldToScreenPoint(location).x;
						float Y=touch1.position.y-Camera.main.WorldToScreenPoint(location).y;
						// A jump needs a touch that begins within 75 pixels of the player's screen
						// position.
						float distance = Mathf.Sqrt(X*X + Y*Y);
						
						//if the distance is small enough, jump
						if(distance<75f)
						{
							jump=true;
						}
					}
				}//end of each touch manager
				
			}
			//joystick controls
			else
			{
				// A jump fires while the stick's Y offset exceeds 50. The X offset is divided by
				// maxDistance, so full deflection moves at exactly speed.
				jump=(GameObject.Find ("Left_Joystick").GetComponent<Joystick>().currentPosition.y>50);
				
				velocityX=GameObject.Find("Left_Joystick").GetComponent<Joystick>().currentPosition.x*speed*(1/GameObject.Find("Left_Joystick").GetComponent<Joystick>().maxDistance);
			}
			
			// Handheld input of 0.02 or less is zeroed so that small tilt or stick offsets do not
			// move the player.
			if(Mathf.Abs(velocityX)<=.02f)
			{
				velocityX=0;
			}
		}
		
		if(Mathf.Abs(velocityX)<=.01f)
		{
			GetComponent<Animator>().SetBool("running",false);
		}
		else
		{
			GetComponent<Animator>().SetBool("running",true);
		}
		
		// Moves by the velocities once per frame, so speed, jumpVelocity and gravity are amounts
		// per frame.
		transform.Translate(new Vector3(velocityX,velocityY,0));
		location = transform.position;
		
		// Gravity is subtracted after the move, so it affects the next frame's step. Landing below
		// groundY snaps back to it and zeroes vertical speed, so the next frame sees equality and
		// allows a jump.
		if(location.y>groundY)
		{
			canJump=false;
			//gravity (should be a constant)
			velocityY-=GlobalVariables.gravity;
		}
		else if(location.y==groundY)
		{
			canJump=true;
		}
		else if(location.y<groundY)
		{
			canJump=true;
			velocityY=0;
			transform.position = new Vector3(location.x,groundY,location.z);
		}
		
		if(canJump)
		{
		   if(jump)
		   {
			   velocityY=jumpVelocity;
			   canJump=false;
			    transform.GetComponent<Animator>().SetTrigger("jump");
				GameObject.Find ("Booster1").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
				GameObject.Find ("Booster1").GetComponent<ParticleSystem>().Play();
				GameObject.Find ("Booster2").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
				GameObject.Find ("Booster2").GetComponent<ParticleSystem>().Play();
				
				GetComponent<AudioSource>().Play();
		   }
		}
		
		if(facingRight)
		{
			transform.localScale=rightScale;
		}
		else
		{
			transform.localScale=leftScale;
		}
		
		//if you are trying to move backwards
		if((facingRight==true && velocityX<-.01f) || (facingRight==false && velocityX>.01f))
		{
			// Set while moving against the aim facing, for example facing right with a velocityX
			// of -0.05.
			GetComponent<Animator>().SetBool("backwards",true);
		}
		else
		{
			GetComponent<Animator>().SetBool("backwards",false);
		}
		
	}
}
