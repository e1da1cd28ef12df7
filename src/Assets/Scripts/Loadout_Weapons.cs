/*
 * Keeps one weapon button of the loadout list in step with SaveData. Check_If_Owned derives the
 * owned and equipped state and recolours the button and its price labels. Update_Stats writes the
 * weapon's upgrade-scaled stats into the matching ChangeWeapon object's GunAttributes and sizes
 * three stat bars. A button's name is the weapon name plus a trailing slot digit, and stripping
 * that digit gives the key into the ten-name list shared with Loadout2. Update_Stats reads the
 * owned flag set by Check_If_Owned, so the two must run in that order, as they do in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class Loadout_Weapons : MonoBehaviour {
	
	/// <summary>
	/// Purchase cost. It is shown on the button while the weapon is unowned and is charged by
	/// Loadout2 when a purchase is confirmed.
	/// </summary>
	public int Price;
	/// <summary>
	/// Ore charged per upgrade step. It is shown while the weapon is equipped and below level 5.
	/// </summary>
	public int UpgradePrice;
	
	public Sprite ColoredSprite;
	
	/// <summary>
	/// Set by Check_If_Owned and read by Update_Box and by the level label in Update_Stats.
	/// </summary>
	private bool owned;
	/// <summary>
	/// Recomputed only while the weapon is owned. Update_Box reads it only in its owned branch.
	/// </summary>
	private bool equipped;

	// Use this for initialization
	void Start () {
		Check_If_Owned();
		Update_Stats();
	}
	
	public void Check_If_Owned(){
		// Remove the "1" at the end of the name
		String weaponName = transform.name.Remove(transform.name.Length-1);
		
		List<String> savedArray = new List<String>();
		savedArray.Add("Pistol");
		savedArray.Add("Laser Pistol");
		savedArray.Add("SMG");
		savedArray.Add("Shotgun");
		savedArray.Add("Laser Shotgun");
		savedArray.Add("Assault Rifle");
		savedArray.Add("Laser Assault Rifle");
		savedArray.Add("RPG");
		savedArray.Add("Pulse Cannon");
		savedArray.Add("Beam Blade");
		
		int savedIndex=savedArray.IndexOf(weaponName);
		
		// A name outside the list gives index -1. The empty catch then leaves owned false, so such
		// a button is drawn as unowned.
		owned=false;
		try{
			owned = SaveData.IsWeaponOwned[savedIndex];
		}catch{}
		
		if (owned){
			// Equipped is judged against whichever slot Loadout2.openSlot names at the time of the
			// call.
			if (Loadout2.openSlot==1){
				equipped = (SaveData.Slot1Name == weaponName);
			}else{
				equipped = (SaveData.Slot2Name == weaponName);
			}
		}
		
		// Update Price Display and Coloring
		Update_Box();
	
	}
	
	void Update_Box(){
		ColorBlock notOwned = new ColorBlock();
		notOwned.normalColor = new Color(.6f,.6f,.6f,.5f);
		notOwned.highlightedColor = new Color(.6f,.6f,.6f,.5f);
		notOwned.pressedColor = new Color(.6f,.6f,.75f,.25f);
		notOwned.disabledColor = new Color(0.6f,0.6f,0.6f,0.2f);
		notOwned.colorMultiplier = 1;
		notOwned.fadeDuration = 0.025f;
		
		ColorBlock ownedBlock = new ColorBlock();
		ownedBlock.normalColor = new Color(.9f,.9f,.9f,.65f);
		ownedBlock.highlightedColor = new Color(.9f,.9f,.9f,.65f);
		ownedBlock.pressedColor = new Color(.6f,.6f,.65f,.55f);
		ownedBlock.disabledColor = new Color(0.2f,0.2f,0.2f,0.2f);
		ownedBlock.colorMultiplier = 1;
		ownedBlock.fadeDuration = 0.025f;
		
		ColorBlock equippedBlock = new ColorBlock();
		equippedBlock.normalColor = new Color(0f,.9f,.9f,.9f);
		equippedBlock.highlightedColor = new Color(0f,.9f,.9f,.9f);
		equippedBlock.pressedColor = new Color(0f,.6f,.75f,.75f);
		equippedBlock.disabledColor = new Color(0.2f,0.2f,0.2f,0.2f);
		equippedBlock.colorMultiplier = 1;
		equippedBlock.fadeDuration = 0.025f;
		
		// Three looks. Equipped is cyan and shows the upgrade price in child 8. Owned is white
		// with both labels cleared. Not owned is grey and shows the comma-formatted price in child
		// 1.
		if (owned){
			if (equipped){
				transform.GetComponent<Button>().colors = equippedBlock;
				transform.GetComponent<Image>().color = equippedBlock.normalColor;
				transform.GetChild(0).GetComponent<Image>().color = Color.cyan;
				transform.GetChild(1).GetComponent<Text>().text = String.Empty;
				
				//Upgrade Level
				String weaponName = transform.name.Remove(transform.name.Length-1);
				
				List<String> savedArray = new List<String>();
				savedArray.Add("Pistol");
				savedArray.Add("Laser Pistol");
				savedArray.Add("SMG");
				savedArray.Add("Shotgun");
				savedArray.Add("Laser Shotgun");
				savedArray.Add("Assault Rifle");
				savedArray.Add("Laser Assault Rifle");
				savedArray.Add("RPG");
				savedArray.Add("Pulse Cannon");
				savedArray.Add("Beam Blade");
				
				int savedIndex=savedArray.IndexOf(weaponName);
				
				// At level 5 the upgrade price label is cleared, matching Loadout2's maxed-out
				// check.
				if (SaveData.WeaponUpgradeLevel[savedIndex]<5){
					transform.GetChild(8).GetComponent<Text>().text = UpgradePrice.ToString();
				}else{
					transform.GetChild(8).GetComponent<Text>().text = String.Empty;
				}
				
			}else{
				transform.GetComponent<Button>().colors = ownedBlock;
				transform.GetComponent<Image>().color = ownedBlock.normalColor;
				transform.GetChild(0).GetComponent<Image>().color = Color.white;
				transform.GetChild(1).GetComponent<Text>().text = String.Empty;
				transform.GetChild(8).GetComponent<Text>().text = String.Empty;
			}
			
		}else{
			transform.GetComponent<Button>().colors = notOwned;
			transform.GetComponent<Image>().color = notOwned.normalColor;
			transform.GetChild(0).GetComponent<Image>().color = Color.grey;
			transform.GetChild(1).GetComponent<Text>().text = AddCommas(Price);
			transform.GetChild(8).GetComponent<Text>().text = String.Empty;
		}
	}
	
	public void Update_Stats(){
		
		// Each call stores this button's slot digit into the shared Loadout2.openSlot.
		if (transform.name.EndsWith("1")){
			Loadout2.openSlot=1;
		}else{
			Loadout2.openSlot=2;
		}
		
		GameObject currentWeapon;
		
		// Remove the "1" at the end of the name
		String weaponName = transform.name.Remove(transform.name.Length-1);
		
		// Maps the weapon name to one of ChangeWeapon's static weapon objects, whose GunAttributes
		// this method overwrites.
		switch (weaponName){
			case "Pistol":
				currentWeapon = ChangeWeapon.staticPistol;
				break;
			case "Laser Pistol":
				currentWeapon = ChangeWeapon.staticLaserPistol;
				break;
			case "SMG":
				currentWeapon = ChangeWeapon.staticSMG;
				break;
			case "Shotgun":
				currentWeapon = ChangeWeapon.staticShotgun;
				break;
			case "Laser Shotgun":
				currentWeapon = ChangeWeapon.staticLaserShotgun;
				break;
			case "Assault Rifle":
				currentWeapon = ChangeWeapon.staticAssaultRifle;
				break;
			case "Laser Assault Rifle":
				currentWeapon = ChangeWeapon.staticLaserAssaultRifle;
				break;
			case "RPG":
				currentWeapon = ChangeWeapon.staticRPG;
				break;
			case "Pulse Cannon":
				currentWeapon = ChangeWeapon.staticPulseCannon;
				break;
			case "Beam Blade":
				currentWeapon = ChangeWeapon.staticBeamBlade;
				break;
			default:
				currentWeapon = null;
				break;
		}
		
			
		//Calculations
		List<String> savedArray = new List<String>();
		savedArray.Add("Pistol");
		savedArray.Add("Laser Pistol");
		savedArray.Add("SMG");
		savedArray.Add("Shotgun");
		savedArray.Add("Laser Shotgun");
		savedArray.Add("Assault Rifle");
		savedArray.Add("Laser Assault Rifle");
		savedArray.Add("RPG");
		savedArray.Add("Pulse Cannon");
		savedArray.Add("Beam Blade");
		
		
		// Starting Weapon Stats
		List<float> initAccuracy = new List<float>();
		List<float> initAccuracyUpgrade = new List<float>();
		List<float> initFirerate = new List<float>();
		List<float> initFirerateUpgrade = new List<float>();
		
		//     Pistol,Laser Pistol,SMG,  Shotgun,Laser Shotgun,Assault Rifle,Laser Assault Rifle,RPG,Pulse Cannon,Beam Blade
		//       0          1        2       3          4          5               6             7       8           9
		initAccuracy.Add(0.08f); initAccuracyUpgrade.Add(0.005f); initFirerate.Add(0.25f); initFirerateUpgrade.Add(0.0125f);
		initAccuracy.Add(0.06f); initAccuracyUpgrade.Add(0.005f); initFirerate.Add(0.225f);initFirerateUpgrade.Add(0.0125f);
		initAccuracy.Add(0.2f); initAccuracyUpgrade.Add(0.0125f); initFirerate.Add(0.08f); initFirerateUpgrade.Add(0.005f);
		initAccuracy.Add(0.425f); initAccuracyUpgrade.Add(0.025f);initFirerate.Add(0.7f);  initFirerateUpgrade.Add(0.05f);
		initAccuracy.Add(0.35f); initAccuracyUpgrade.Add(0.025f); initFirerate.Add(0.6f); initFirerateUpgrade.Add(0.05f);
		initAccuracy.Add(0.12f); initAccuracyUpgrade.Add(0.01f); initFirerate.Add(0.13f); initFirerateUpgrade.Add(0.0075f);
		initAccuracy.Add(0.1f); initAccuracyUpgrade.Add(0.01f); initFirerate.Add(0.15f); initFirerateUpgrade.Add(0.01f);
		initAccuracy.Add(0.15f); initAccuracyUpgrade.Add(0.0125f);initFirerate.Add(0.5f);  initFirerateUpgrade.Add(0.05f);
		initAccuracy.Add(0f); initAccuracyUpgrade.Add(0f); initFirerate.Add(1f);  initFirerateUpgrade.Add(0.075f);
		initAccuracy.Add(0f); initAccuracyUpgrade.Add(0f); initFirerate.Add(0.33f);  initFirerateUpgrade.Add(0.02f);
	
	
		
		int savedIndex=savedArray.IndexOf(weaponName);
		
		
		
		int minDamage=0;
		int maxDamage=0;
		
		// Stats are rewritten only for names found in the list that also map to a weapon object.
		if (savedIndex!=-1 && currentWeapon !=null){
			//Damage gained per upgrade level
			minDamage = Mathf.FloorToInt(currentWeapon.GetComponent<GunAttributes>().initialMinDamage/4);
			maxDamage = Mathf.FloorToInt(currentWeapon.GetComponent<GunAttributes>().initialMaxDamage/4);
			
			//Actually Update the REAL weapon stats
			currentWeapon.GetComponent<GunAttributes>().minDamage = minDamage*SaveData.WeaponUpgradeLevel[savedIndex] + minDamage*3;
			currentWeapon.GetComponent<GunAttributes>().maxDamage = maxDamage*SaveData.WeaponUpgradeLevel[savedIndex] + maxDamage*3;
			// Spread and shot interval shrink linearly from level 1. For example, the Pistol at
			// level 3 gets cone 0.08-2*0.005 = 0.07 and interval 0.25-2*0.0125 = 0.225.
			currentWeapon.GetComponent<GunAttributes>().accuracyCone = initAccuracy[savedIndex]-(SaveData.WeaponUpgradeLevel[savedIndex]-1)*initAccuracyUpgrade[savedIndex];
			currentWeapon.GetComponent<GunAttributes>().timeBetweenShots = initFirerate[savedIndex]-(SaveData.WeaponUpgradeLevel[savedIndex]-1)*initFirerateUpgrade[savedIndex];
			
		}
		
		// The bars are drawn from the weapon's current attributes, with the damage bar using the
		// average of min and max damage.
		float calculatedDamage = (currentWeapon.GetComponent<GunAttributes>().minDamage+currentWeapon.GetComponent<GunAttributes>().maxDamage)/2f;
		float calculatedInaccuracy = currentWeapon.GetComponent<GunAttributes>().accuracyCone;
		float calculatedFirerate = currentWeapon.GetComponent<GunAttributes>().timeBetweenShots;
		
		// (-calculatedFirerate+1.25f)/1.25f does not exceed 1
		// Firerate Bar
		float firerateBarSize = Mathf.Min((-calculatedFirerate+1.25f)/1.25f,1f);
		transform.GetChild(5).localScale = new Vector3(firerateBarSize,1,1);
		
		// Accuracy Bar
		float inaccuracyBarSize = Mathf.Min((-calculatedInaccuracy+0.5f)/0.5f,1f);
		transform.GetChild(6).localScale = new Vector3(inaccuracyBarSize,1,1);
		
		// Damage Bar
		float damageBarSize = Mathf.Min(calculatedDamage/100,1f);
		transform.GetChild(7).localScale = new Vector3(damageBarSize,1,1);
		
		
		
		// Relies on owned having been set by an earlier Check_If_Owned.
		if (owned){
			transform.GetChild(4).GetComponent<Text>().text = "Level " + SaveData.WeaponUpgradeLevel[savedIndex];
		}else{
			transform.GetChild(4).GetComponent<Text>().text = String.Empty;
		}
	}
	
	/// <summary>
	/// The format '#,###0' groups thousands and always keeps at least one digit. For example, 12500
	/// gives '12,500' and 0 gives '0'.
	/// </summary>
	private String AddCommas(int amount){
		//Add commas
		return (String.Format("{0:#,###0}",amount));
	}
}
