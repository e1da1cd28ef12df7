/*
 * Rotates an arm pivot each frame toward the player's aim, read from the mouse, a touch, an
 * on-screen joystick or a second controller stick. Run_Update picks one of three aiming routines
 * by device and settings. Each routine turns a 2D direction into degrees, writes the shared
 * Movement.facingRight flag, offsets the upper-arm pivot and sets a Z rotation. The direct field
 * keeps the last stick or touch direction between frames.
 */
using UnityEngine;
using UnityEngine.UI;

public class Aiming : MonoBehaviour 
{
	/// <summary>
	/// Starts at zero, and Atan2(0,0) is 0, so before any input arrives the arm aims right.
	/// </summary>
	Vector2 direct=new Vector2(0,0);

	void Update () 
	{
		if(!Paused.gamePaused)
		{
			Run_Update();
		}
	}
	void Run_Update ()
	{
	    // Skipped while the parent animator reports a reload or throw, which leaves those
	    // animations in control of the arm.
	    if(transform.parent.GetComponent<Animator>().GetBool("reload")==false && transform.parent.GetComponent<Animator>().GetBool("throw")==false)
	     {
            // Bicep2_Pivot always aims, while Bicep1_Pivot aims only outside the handgun stance.
            if((Shooting.attributes.stance!= Stances.handgun && name=="Bicep1_Pivot") || name=="Bicep2_Pivot")
            {
                //if mobile
                if(SystemInfo.deviceType==DeviceType.Handheld)
                {
                    Phone_Aim();
                }
                else if(SystemInfo.deviceType==DeviceType.Desktop)
                {
                    // The flag is copied from Movement.Start. Devices that are neither handheld
                    // nor desktop do no aiming.
                    if(GlobalVariables.ps3_controller==true)
                    {
                        Computer_PS3_Aim();
                    }
                    else
                    {
                        Computer_Aim();
                    }
                }
            }
        }
    }
    void Computer_Aim()
    {
        Vector3 screen_location = Camera.main.WorldToScreenPoint(transform.parent.parent.parent.position);
        Vector3 direction = Input.mousePosition - screen_location;
        // Gives degrees from -180 to 180, measured from the positive X axis: a mouse straight
        // right gives 0 and straight left gives 180.
        float angle = Mathf.Atan2(direction.y, direction.x)*Mathf.Rad2Deg; 

        // Straight up (90) counts as facing left. Movement reads this flag to flip the sprite.
        if(angle>=-90 && angle<90)
        {
            Movement.facingRight=true;
            //if holding a sword
            if(transform.parent.GetComponent<Animator>().GetBool("sword")==true)
            {
                angle=0;
            }
        }
        else
        {
            Movement.facingRight=false;
            //if holding a sword
            if(transform.parent.GetComponent<Animator>().GetBool("sword")==true)
            {
                angle=180;
            }
        }
        
        //if this is the pivot for the upper arm
        if(name=="Bicep1_Pivot")
        {
            if(Movement.facingRight==true)
            {
                // Example: aiming straight right gives 0-35 = -35, and the rotation below then
                // becomes -35+80 = 45.
                angle-=35;
                //if holding a sword
                if(transform.parent.GetComponent<Animator>().GetBool("sword")==true)
                {
                    angle=0;
                }
            }
            else
            {
                angle+=35;
                //if holding a sword
                if(transform.parent.GetComponent<Animator>().GetBool("sword")==true)
                {
                    angle=180;
                }
            }
        }
        //else, we are aiming a pistol
        if(transform.parent.GetComponent<Animator>().GetBool("sword")==false)
        {
            // Reached only without a sword. With a sword, this routine leaves the rotation as it
            // is and only the facing flag changes.
            if(Movement.facingRight==true)
            {
                transform.rotation = Quaternion.Euler(0,0, angle+80);
            }
            else
            {
                // Mirrored for the left: aiming straight left gives 180, adding 35 for the upper
                // arm gives 215, and 180-(215-80) = 45, which matches the right-facing case.
                transform.rotation = Quaternion.Euler(0,0, 180 -  (angle-80));
            }
        }
	}
	void Phone_Aim ()
	{
		float angle = Mathf.Atan2(direct.y,direct.x)*Mathf.Rad2Deg;
		
		//if you are holding right joystick
		if(SaveData.Controls==ControlScheme.joysticks && GameObject.Find ("Right_Joystick").GetComponent<Joystick>().touchID!=-1)
		{
			// A touchID of -1 means the stick is not held. Once it is released, direct keeps its
			// last value.
			direct=GameObject.Find ("Right_Joystick").GetComponent<Joystick>().currentPosition;
		}
		//or if you arn't using buttons, and are using the default left hand controls
		else if(SaveData.Controls==ControlScheme.tilt && Input.touchCount>0)
		{
			//if this is the first point of contact, save that time
			if(Input.GetTouch(0).phase==TouchPhase.Began)
			{
				// Records when a fresh first touch began, in a field shared with Shooting.
				Shooting.tiltTouchStart=Time.time; 
			}
			
			Vector3 screen_location = Camera.main.WorldToScreenPoint(transform.parent.parent.parent.position);
			// Tilt mode aims along the first touch's pixel offset from the character's screen
			// position.
			direct=Input.GetTouch(0).position-new Vector2(screen_location.x,screen_location.y);
		}
		
		angle = Mathf.Atan2(direct.y,direct.x)*Mathf.Rad2Deg;
		
		if(angle>=-90 && angle<90)
        {
            Movement.facingRight=true;
            //if holding a sword
            if(transform.parent.GetComponent<Animator>().GetBool("sword")==true)
            {
                angle=0;
            }
        }
        else
        {
            Movement.facingRight=false;
            //if holding a sword
            if(transform.parent.GetComponent<Animator>().GetBool("sword")==true)
            {
                angle=180;
            }
        }
        
        //if this is the pivot for the upper arm
        if(name=="Bicep1_Pivot")
        {
            if(Movement.facingRight==true)
            {
            angle-=35;
            //if holding a sword
            if(transform.parent.GetComponent<Animator>().GetBool("sword")==true)
            {
                angle=0;
            }
            }
            else
            {
            angle+=35;
            //if holding a sword
            if(transform.parent.GetComponent<Animator>().GetBool("sword")==true)
            {
                angle=180;
            }
            }
        }
        
        // Applied even with a sword: the forced angles give 0+80 = 80 and 180-(180-80) = 80, so
        // the pose is the same either way.
        if(Movement.facingRight==true)
        {
            transform.rotation = Quaternion.Euler(0,0, angle+80);
        }
        else
        {
            transform.rotation = Quaternion.Euler(0,0, 180 -  (angle-80));
        }
	}
    void Computer_PS3_Aim()
    {
        
        // Inside the 0.05 dead zone on both axes, the previous direction is kept instead of
        // snapping back to 0 degrees.
        if(Mathf.Abs(Input.GetAxis("Horizontal2"))>.05f || Mathf.Abs(Input.GetAxis("Vertical2"))>.05f)
        {
            direct = new Vector2(Input.GetAxis("Horizontal2"),Input.GetAxis("Vertical2"));
        }


        float angle = Mathf.Atan2(direct.y,direct.x)*Mathf.Rad2Deg;
        

        if(angle>=-90 && angle<90)
        {
            Movement.facingRight=true;
            //if holding a sword
            if(transform.parent.GetComponent<Animator>().GetBool("sword")==true)
            {
                angle=0;
            }
        }
        else
        {
            Movement.facingRight=false;
            //if holding a sword
            if(transform.parent.GetComponent<Animator>().GetBool("sword")==true)
            {
                angle=180;
            }
        }
        
        //if this is the pivot for the upper arm
        if(name=="Bicep1_Pivot")
        {
            if(Movement.facingRight==true)
            {
            angle-=35;
            //if holding a sword
            if(transform.parent.GetComponent<Animator>().GetBool("sword")==true)
            {
                angle=0;
            }
            }
            else
            {
            angle+=35;
            //if holding a sword
            if(transform.parent.GetComponent<Animator>().GetBool("sword")==true)
            {
                angle=180;
            }
            }
        }
        
        if(Movement.facingRight==true)
        {
            transform.rotation = Quaternion.Euler(0,0, angle+80);
        }
        else
        {
            transform.rotation = Quaternion.Euler(0,0, 180 -  (angle-80));
        }
    }
}
