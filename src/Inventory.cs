/*
 * Restores the two weapon slots from saved names when the scene starts. It then recomputes each
 * slot's damage, accuracy and fire delay from its upgrade level, equips slot 1 through
 * ChangeWeapon.Swap and fills the ammo. On each unpaused frame it expires powerups and refreshes
 * the powerup and money text. slot1, slot2, slot and the powerup fields are statics shared with
 * ChangeWeapon, Ammo2 and other scripts. Start relies on ChangeWeapon's static prefab fields,
 * which its Start fills only in scenes whose name does not start with gameplay.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Inventory : MonoBehaviour 
{
	public static GameObject slot1;
	public static GameObject slot2;
	/// <summary>
	/// Start sets this to 2 just before calling Swap, which flips it to 1 when slot2 exists. Ammo2
	/// halves the refill rate for the slot not equal to this value.
	/// </summary>
	public static int slot = 2; //represents the slot # for the current weapon in hand- determines which sprite shows aswell
	
	public static string activePowerup = string.Empty;
	/// <summary>
	/// The initial -100 makes Time.time minus this value at least 10 from the first frame, so
	/// Run_Update clears any powerup at once.
	/// </summary>
	public static float powerupStart=-100;
	
	//used for money bonus
	public static int killsThisRound=0;
	
	Text powertext;
	Text moneytext;

	void Start () 
	{
		//get weapons in either of the two slots
		//get the weapon that was equipped last level

		switch(SaveData.Slot1Name)
		{
		// Slot 1 has no Pistol case: a saved Pistol, an unknown name or null all land in default,
		// which also rewrites the saved name to Pistol.
		case "Laser Pistol":
		slot1=ChangeWeapon.staticLaserPistol;
		break;
		case "SMG":
		slot1=ChangeWeapon.staticSMG;
		break;
		case "Shotgun":
		slot1=ChangeWeapon.staticShotgun;
		break;
		case "Laser Shotgun":
		slot1=ChangeWeapon.staticLaserShotgun;
		break;
		case "Assault Rifle":
		slot1=ChangeWeapon.staticAssaultRifle;
		break;
		case "Laser Assault Rifle":
		slot1=ChangeWeapon.staticLaserAssaultRifle;
		break;
		case "RPG":
		slot1=ChangeWeapon.staticRPG;
		break;
		case "Pulse Cannon":
		slot1=ChangeWeapon.staticPulseCannon;
		break;
		case "Beam Blade":
		slot1=ChangeWeapon.staticBeamBlade;
		break;
		default:
		SaveData.Slot1Name="Pistol";
		slot1=ChangeWeapon.staticPistol;
		break;
		}
		
		switch(SaveData.Slot2Name)
		{
		case "Pistol":
		slot2=ChangeWeapon.staticPistol;
		break;
		case "Laser Pistol":
		slot2=ChangeWeapon.staticLaserPistol;
		break;
		case "SMG":
		slot2=ChangeWeapon.staticSMG;
		break;
		case "Shotgun":
		slot2=ChangeWeapon.staticShotgun;
		break;
		case "Laser Shotgun":
		slot2=ChangeWeapon.staticLaserShotgun;
		break;
		case "Assault Rifle":
		slot2=ChangeWeapon.staticAssaultRifle;
		break;
		case "Laser Assault Rifle":
		slot2=ChangeWeapon.staticLaserAssaultRifle;
		break;
		case "RPG":
		slot2=ChangeWeapon.staticRPG;
		break;
		case "Pulse Cannon":
		slot2=ChangeWeapon.staticPulseCannon;
		break;
		case "Beam Blade":
		slot2=ChangeWeapon.staticBeamBlade;
		break;
		// Any unknown or missing name leaves slot 2 null. That skips the slot 2 stat and ammo
		// setup below and makes Swap do nothing.
		default:
		slot2=null;
		break;
		}
		
		try
		{
			//list of weapons, in the order they are in the list in upgrade screen
			List<string> allWeapons=new List<string>();
			// An index in this list selects the matching entry of the four stat lists below, so
			// all five lists must keep the same order and length.
			allWeapons.Add ("Pistol");
			allWeapons.Add ("Laser Pistol");
			allWeapons.Add ("SMG");
			allWeapons.Add ("Shotgun");
			allWeapons.Add ("Laser Shotgun");
			allWeapons.Add ("Assault Rifle");
			allWeapons.Add ("Laser Assault Rifle");
			allWeapons.Add ("RPG");
			allWeapons.Add ("Pulse Cannon");
			allWeapons.Add ("Beam Blade");
			//lists of stats for the accuracies, and time between shots
			List<float> accuracyCone = new List<float>();
			List<float> accuracyCone_LevelDependant = new List<float>();
			
			List<float> timeBetweenShots = new List<float>();
			List<float> timeBetweenShots_LevelDependant = new List<float>();
			
			// Each block of four adds one weapon's base accuracy cone, its cone reduction per
			// upgrade level, its base time between shots and its per-level reduction.
			accuracyCone.Add(.08f);
			accuracyCone_LevelDependant.Add(.005f);
			timeBetweenShots.Add(.25f);
			timeBetweenShots_LevelDependant.Add(.0125f);
			
			accuracyCone.Add(.06f);
			accuracyCone_LevelDependant.Add(.005f);
			timeBetweenShots.Add(.225f);
			timeBetweenShots_LevelDependant.Add(.0125f);
			
			accuracyCone.Add(.200f);
			accuracyCone_LevelDependant.Add(.0125f);
			timeBetweenShots.Add(.08f);
			timeBetweenShots_LevelDependant.Add(.005f);
			
			accuracyCone.Add(.425f);
			accuracyCone_LevelDependant.Add(.025f);
			timeBetweenShots.Add(.700f);
			timeBetweenShots_LevelDependant.Add(.05f);
			
			accuracyCone.Add(.350f);
			accuracyCone_LevelDependant.Add(.025f);
			timeBetweenShots.Add(.600f);
			timeBetweenShots_LevelDependant.Add(.05f);
			
			accuracyCone.Add(.12f);
			accuracyCone_LevelDependant.Add(.01f);
			timeBetweenShots.Add(.130f);
			timeBetweenShots_LevelDependant.Add(.0075f);
			
			accuracyCone.Add(.10f);
			accuracyCone_LevelDependant.Add(.01f);
			timeBetweenShots.Add(.150f);
			timeBetweenShots_LevelDependant.Add(.01f);
			
			accuracyCone.Add(.150f);
			accuracyCone_LevelDependant.Add(.0125f);
			timeBetweenShots.Add(.500f);
			timeBetweenShots_LevelDependant.Add(.05f);
			
			accuracyCone.Add(0f);
			accuracyCone_LevelDependant.Add(0f);
			timeBetweenShots.Add(1f);
			timeBetweenShots_LevelDependant.Add(.075f);
			
			accuracyCone.Add(0f);
			accuracyCone_LevelDependant.Add(0f);
			timeBetweenShots.Add(.33f);
			timeBetweenShots_LevelDependant.Add(.02f);
			
			print("Weapons: "+SaveData.Slot1Name+", "+SaveData.Slot2Name);
			
			//get weapon stats for weapon in slot1
			int weap = allWeapons.IndexOf(SaveData.Slot1Name);
			// Damage is a quarter of the initial value, floored, times (level + 3). An
			// initialMinDamage of 20 gives 5, so level 1 yields 20 and level 2 yields 25. Initial
			// values not divisible by 4 lose the remainder.
			int oldMinDamage=Mathf.FloorToInt(slot1.GetComponent<GunAttributes>().initialMinDamage/4f);
			int oldMaxDamage=Mathf.FloorToInt(slot1.GetComponent<GunAttributes>().initialMaxDamage/4f);

			// These writes go to the GunAttributes on the objects that slot1 and slot2 reference,
			// so guns that Swap later instantiates from them carry the new stats.
			slot1.GetComponent<GunAttributes>().minDamage= (oldMinDamage*SaveData.WeaponUpgradeLevel[weap]+oldMinDamage*3);
			slot1.GetComponent<GunAttributes>().maxDamage= (oldMaxDamage*SaveData.WeaponUpgradeLevel[weap]+oldMaxDamage*3);
			//calculate accuracy and timeBetweenShots with a formula
			slot1.GetComponent<GunAttributes>().accuracyCone=accuracyCone[weap]-((SaveData.WeaponUpgradeLevel[weap]-1)*accuracyCone_LevelDependant[weap]);
			// Accuracy and delay fall linearly from level 1: a Pistol at level 3 gets .08 - 2*.005
			// = .07 and .25 - 2*.0125 = .225.
			slot1.GetComponent<GunAttributes>().timeBetweenShots=timeBetweenShots[weap]-((SaveData.WeaponUpgradeLevel[weap]-1)*timeBetweenShots_LevelDependant[weap]);
			
			//get weapon stats for weapon in slot2, if its not empty
			if(SaveData.Slot2Name != string.Empty && SaveData.Slot2Name!=null && slot2!=null)
			{
				weap = allWeapons.IndexOf(SaveData.Slot2Name);
				int oldMinDamage2=Mathf.FloorToInt(slot2.GetComponent<GunAttributes>().initialMinDamage/4f);
				int oldMaxDamage2=Mathf.FloorToInt(slot2.GetComponent<GunAttributes>().initialMaxDamage/4f);
				slot2.GetComponent<GunAttributes>().minDamage= (oldMinDamage2*SaveData.WeaponUpgradeLevel[weap]+oldMinDamage2*3);
				slot2.GetComponent<GunAttributes>().maxDamage= (oldMaxDamage2*SaveData.WeaponUpgradeLevel[weap]+oldMaxDamage2*3);
				slot2.GetComponent<GunAttributes>().accuracyCone=accuracyCone[weap]-((SaveData.WeaponUpgradeLevel[weap]-1)*accuracyCone_LevelDependant[weap]);
				slot2.GetComponent<GunAttributes>().timeBetweenShots=timeBetweenShots[weap]-((SaveData.WeaponUpgradeLevel[weap]-1)*timeBetweenShots_LevelDependant[weap]);
			}
			
		}
		//whatever errors
		catch(System.Exception message)
		{
			// A name missing from allWeapons gives index -1, which these list lookups cannot
			// accept, and a null slot throws on GetComponent. Either exception lands here and is
			// printed, and the remaining stat assignments are skipped.
			print (message);
		}
		

		// Forcing 2 makes Swap take its slot-1 branch, instantiate slot1 under Arm2 and set slot
		// to 1. Swap does nothing when slot2 is null, when health is not above 0, or when the
		// scene name does not start with gameplay, so slot stays 2 in those cases.
		slot = 2;		
		

		if(slot1==null)
		{
			slot1=ChangeWeapon.staticPistol;
		}
		
		//needs to be done for test build. Normaly the arms are empty when putting to game scene
		
		GameObject.Find("Arm2").GetComponent<ChangeWeapon>().SendMessage("Swap");

		//set the clip size
		if(slot1.GetComponent<GunAttributes>().bulletType==Bullet_Types.laser)
		{
			// Laser weapons start full at 100 energy, and other weapons start with a full clip.
			Ammo2.currentEnergy_1=100;
		}
		else
		{
		Ammo2.currentClip_1=slot1.GetComponent<GunAttributes>().clipSize;
		}
		if(slot2!=null)
		{
			if(slot2.GetComponent<GunAttributes>().bulletType==Bullet_Types.laser)
			{
				Ammo2.currentEnergy_2=100;
			}
			else
			{
			Ammo2.currentClip_2=slot2.GetComponent<GunAttributes>().clipSize;
			}
		}
		//reset powerups
		activePowerup=string.Empty;
		powerupStart=-100;
		
		//reset kills
		killsThisRound=0;

		//find text objects
	    powertext=GameObject.Find("Powerup_Text").GetComponent<Text>();
		moneytext =GameObject.Find ("Moneys").GetComponent<Text>();
	}
	
	void Update () 
	{
		if(!Paused.gamePaused)
		{
			Run_Update();
		}
	}
	void Run_Update ()
	{
		// Any exception in the text refresh is discarded, so a missing text object does not stop
		// later frames from running.
		try
		{
			//if going on powerup time, disable the powerup text
			if(Time.time-powerupStart >=10)
			{
				// Powerups last 10 seconds from powerupStart: a start at 42.0 is cleared on the
				// first frame at or after 52.0.
				activePowerup=string.Empty;
			}
			
			powertext.text = activePowerup;
			moneytext.text = AddCommas(SaveData.SpaceOre);
		}
		catch
		{}

	}
	string AddCommas(int amount)
	{
		string returnString;
		//formats the amount of money given
		try
		{
		// The pattern inserts the current culture's group separators: 1234567 shows as 1,234,567
		// under an English culture, and 0 shows as 0.
		returnString = string.Format("{0:#,###0}", amount);
		}
		catch
		{
			returnString="0";
		}

		return returnString;
	}
}
