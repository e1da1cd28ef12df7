using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Swaps the gun held in this arm between the two inventory slots.
/// </summary>
public class ChangeWeapon : MonoBehaviour 
{
	public GameObject Pistol;
	public GameObject LaserPistol;
	public GameObject SMG;
	public GameObject AssaultRifle;
	public GameObject LaserAssaultRifle;
	public GameObject Shotgun;
	public GameObject LaserShotgun;
	public GameObject PulseCannon;
	public GameObject RPG;
	public GameObject BeamBlade;
	
	//just use this to change the weapon in Arm2
	public static GameObject staticPistol;
	public static GameObject staticLaserPistol;
	public static GameObject staticSMG;
	public static GameObject staticAssaultRifle;
	public static GameObject staticLaserAssaultRifle;
	public static GameObject staticShotgun;
	public static GameObject staticLaserShotgun;
	public static GameObject staticPulseCannon;
	public static GameObject staticRPG;
	public static GameObject staticBeamBlade;

	/// <summary>
	/// The statics are only filled in a scene whose name does not start with "gameplay". Inventory
	/// reads them later, so if a gameplay scene starts first they stay null.
	/// </summary>
	void Start ()
	{
		//set these only outside the game scene
		if(!Application.loadedLevelName.StartsWith("gameplay"))
		{
		//load the guns into a static var
	    staticPistol=Pistol;
		staticLaserPistol=LaserPistol;
		staticSMG=SMG;
		staticAssaultRifle=AssaultRifle;
		staticLaserAssaultRifle=LaserAssaultRifle;
		staticShotgun=Shotgun;
		staticLaserShotgun=LaserShotgun;
		staticPulseCannon=PulseCannon;
		staticRPG=RPG;
		staticBeamBlade=BeamBlade;
		}
	}

	void Update () 
	{
		//if its not paused, and you are in the game scene
		if(!Paused.gamePaused && Application.loadedLevelName.StartsWith("gameplay"))
		{
			Run_Update();
		}
	}
	void Run_Update ()
	{
		// q or joystick button 12 or 1 always toggles. The 1 and 2 keys only swap when the other
		// slot is in hand.
		if(Input.GetKeyDown("q") || Input.GetKeyDown("joystick button 12") || Input.GetKeyDown("joystick button 1")   )
		{
			Swap ();
		}
		if(Input.GetKeyDown("1") && Inventory.slot==2)
		{
			Swap ();
		}
		if(Input.GetKeyDown("2") && Inventory.slot==1)
		{
			Swap ();
		}
	}
	/// <summary>
	/// Requires the current gun to be child 0. Destroy takes effect at the end of the frame, so the
	/// old gun is still a child for the rest of this frame.
	/// </summary>
	public void Swap ()
	{
		//if you are alive, and you have a gun in slot 2
		if(PlayerHealth.health>0 && Inventory.slot2!=null && Application.loadedLevelName.StartsWith("gameplay"))
		{
			Destroy(transform.GetChild(0).gameObject);
			if(Inventory.slot==1)
			{
				
				//instantiate the new gun, and act like nothing ever happened at all!
				GameObject gun=(GameObject)Instantiate(Inventory.slot2);
				gun.transform.parent=transform;
				// Assigning parent keeps world placement, so the local scale, position and
				// rotation from GunAttributes are reapplied.
				gun.transform.localScale=Inventory.slot2.GetComponent<GunAttributes>().originalScale;
				gun.transform.localPosition=Inventory.slot2.GetComponent<GunAttributes>().originalPosition;
				gun.transform.localRotation=Quaternion.Euler(Inventory.slot2.GetComponent<GunAttributes>().originalRotation);
				gun.name=Inventory.slot2.name;
				// Moves both last-shot times 0.1 s earlier, so 0.1 s more appears to have passed
				// since the last shot.
				Shooting.timeOfLastShot_1-=.1f;
				Shooting.timeOfLastShot_2-=.1f;
				//change the backgrounds
				GameObject.Find("Swap1").GetComponent<Image>().color=new Color(1,1,1,.5f);
				GameObject.Find("Swap2").GetComponent<Image>().color=new Color(1,1,1,1f);
				Inventory.slot=2;
			}
			else
			{
				//if its null, it is because you haven't gone into the game yet, so null it into a pistol
				if(Inventory.slot1==null)
				{
					Inventory.slot1=staticPistol;
				}
				
				//instantiate the new gun, and act like nothing ever happened at all!
				GameObject gun=(GameObject)Instantiate(Inventory.slot1);
				gun.transform.parent=transform;
				gun.transform.localScale=Inventory.slot1.GetComponent<GunAttributes>().originalScale;
				gun.transform.localPosition=Inventory.slot1.GetComponent<GunAttributes>().originalPosition;
				gun.transform.localRotation=Quaternion.Euler(Inventory.slot1.GetComponent<GunAttributes>().originalRotation);
				gun.name=Inventory.slot1.name;
				Shooting.timeOfLastShot_1-=.1f;
				Shooting.timeOfLastShot_2-=.1f;
				//change the backgrounds
				GameObject.Find("Swap1").GetComponent<Image>().color=new Color(1,1,1,1f);
				GameObject.Find("Swap2").GetComponent<Image>().color=new Color(1,1,1,.5f);
				Inventory.slot=1;
			}
		}
	}
}
