/*
 * Drives the loadout screen. Two tabs choose which of two equipment slots is being edited. A click
 * on a weapon button either equips that weapon at once or opens one of several alert panels for a
 * swap, purchase, upgrade or a refusal, based on ownership and the two slot names in SaveData. The
 * alerts' confirm handlers change SaveData, save it and repaint every WeaponButton-tagged button
 * through Loadout_Weapons.Check_If_Owned and then Update_Stats. The static openSlot is shared with
 * Loadout_Weapons, which both reads and overwrites it. A fixed list of ten names turns a weapon
 * name into the index used for SaveData's ownership and upgrade arrays.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

public class Loadout2 : MonoBehaviour {
	
	/// <summary>
	/// Weapon name read by Alert_Confirm_Purchase. It must match an entry of the ten-name list and,
	/// with openSlot appended, the name of a weapon button.
	/// </summary>
	public static String BuyWeapon = "Pistol";
	/// <summary>
	/// Slot being edited, 1 or 2. It is static so Loadout_Weapons can read it, and
	/// Loadout_Weapons.Update_Stats also writes it from each button's trailing digit.
	/// </summary>
	public static int openSlot = 1;
	
	void Awake(){
		// Static fields outlive scene loads, so the slot is reset to 1 whenever this object wakes.
		openSlot=1;
	}
	
	//Play a Click Sound
	void Play_Click_Sound(){
		if (!SaveData.Mute){
			// Random pitch within ±2.5% and volume between 90% and 100% keep repeated clicks from
			// sounding identical. Nothing plays while SaveData.Mute is set.
			GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(0.975f, 1.025f);
			GetComponent<AudioSource>().volume = UnityEngine.Random.Range(0.9f,1.0f);
			GetComponent<AudioSource>().Play();
		}
	}
	
	// Switch Between Weapon Sets
	void Switch_1(){
		Play_Click_Sound();
		// The active tab gets alpha 0.75 with full-white text and the inactive tab alpha 0.5 on
		// both. Only the selecting panel of the active slot has children 0 and 1 shown.
		GameObject.Find("Slot1_Tab").GetComponent<Image>().color = new Color(0.75f,0.75f,1f,0.75f);
		GameObject.Find("Slot1_Tab").GetComponentInChildren<Text>().color = new Color(1,1,1,1);
		GameObject.Find("Slot2_Tab").GetComponent<Image>().color = new Color(0.75f,0.75f,1f,0.5f);
		GameObject.Find("Slot2_Tab").GetComponentInChildren<Text>().color = new Color(1,1,1,0.5f);
		GameObject.Find("Slot1_Selecting").transform.GetChild(0).gameObject.SetActive(true);
		GameObject.Find("Slot1_Selecting").transform.GetChild(1).gameObject.SetActive(true);
		GameObject.Find("Slot2_Selecting").transform.GetChild(0).gameObject.SetActive(false);
		GameObject.Find("Slot2_Selecting").transform.GetChild(1).gameObject.SetActive(false);
		
		openSlot = 1;
		
		// Copying the hidden list's scrollbar value into the list now shown keeps the scroll
		// position across tab switches.
		GameObject.Find("Slot1_Selecting").transform.GetChild(1).GetComponent<Scrollbar>().value =
			GameObject.Find("Slot2_Selecting").transform.GetChild(1).GetComponent<Scrollbar>().value;
		// Each button first recomputes its owned and equipped state for the new slot, then its
		// stats. Update_Stats must come second because it reads the owned flag that Check_If_Owned
		// sets.
		foreach (GameObject wpn in GameObject.FindGameObjectsWithTag("WeaponButton")){
			wpn.GetComponent<Loadout_Weapons>().Check_If_Owned();
			wpn.GetComponent<Loadout_Weapons>().Update_Stats();
		}
	}
	
	// Switch Between Weapon Sets
	void Switch_2(){
		Play_Click_Sound();
		GameObject.Find("Slot1_Tab").GetComponent<Image>().color = new Color(0.75f,0.75f,1f,0.5f);
		GameObject.Find("Slot1_Tab").GetComponentInChildren<Text>().color = new Color(1,1,1,0.5f);
		GameObject.Find("Slot2_Tab").GetComponent<Image>().color = new Color(0.75f,0.75f,1f,0.75f);
		GameObject.Find("Slot2_Tab").GetComponentInChildren<Text>().color = new Color(1,1,1,1);
		GameObject.Find("Slot1_Selecting").transform.GetChild(0).gameObject.SetActive(false);
		GameObject.Find("Slot1_Selecting").transform.GetChild(1).gameObject.SetActive(false);
		GameObject.Find("Slot2_Selecting").transform.GetChild(0).gameObject.SetActive(true);
		GameObject.Find("Slot2_Selecting").transform.GetChild(1).gameObject.SetActive(true);
		
		openSlot = 2;
		
		GameObject.Find("Slot2_Selecting").transform.GetChild(1).GetComponent<Scrollbar>().value =
			GameObject.Find("Slot1_Selecting").transform.GetChild(1).GetComponent<Scrollbar>().value;
		// Update_Stats also writes openSlot from each button's own name suffix, so after this loop
		// openSlot holds the digit of the last button visited.
		foreach (GameObject wpn in GameObject.FindGameObjectsWithTag("WeaponButton")){
			wpn.GetComponent<Loadout_Weapons>().Check_If_Owned();
			wpn.GetComponent<Loadout_Weapons>().Update_Stats();
		}
	}
	
	// Start the Game
	void Clicked_Play(){
		Play_Click_Sound();
		// Mobile builds fade to the scene names ending in Mobile, and other builds to the desktop
		// names.
		if (Application.isMobilePlatform){
			Fading.FadeOut("gameplayMobile");
		}else{
			Fading.FadeOut("gameplay");
		}
	}
	
	// Go To Main Menu
	void Clicked_Return(){
		Play_Click_Sound();
		if (Application.isMobilePlatform){
			Fading.FadeOut("mainMenuMobile");
		}else{
			Fading.FadeOut("mainMenu2");
		}
	}
	
	// Goes to the Page to Buy More SpaceOre
	void Clicked_Add(){
		Play_Click_Sound();
		Fading.FadeOut("spaceOre");
	}
	
	void Clicked_Grenade(){
		Play_Click_Sound();
		// The charged price is read from the DisplayGrenades component on Grenades_Count, so the
		// displayed price and the charged price are one value.
		int price = GameObject.Find("Grenades_Count").GetComponent<DisplayGrenades>().price;
		if (SaveData.SpaceOre>=price){
			SaveData.SpaceOre-=price;
			SaveData.Grenades++;
			
			// Progress 100 reports the achievement as complete. It is sent only on mobile with a
			// signed-in local user, and the callback only logs the outcome.
			if (Social.localUser.authenticated && Application.isMobilePlatform){
				string achievementID = "achievement_buygrenade";
				double progress = 100;
				
				Action<bool> callback = delegate(bool result){
					if (result){
						print("Submitted achievement: Bought a Grenade");
					}else{
						print("Failed submission: Bought a Grenade");
					}
				};
			    Social.ReportProgress(achievementID, progress, callback);
			}
			
			// A failed save is logged and swallowed, so the changed ore and grenade counts stay in
			// memory for this session.
			try{
				SaveData.Save();
			}catch (Exception e){
				print (e.ToString());
			}
		}else{
			// An alert panel is shown by activating child 0 of its named root object, and
			// Alert_Cancel hides it the same way.
			GameObject.Find("Cant_Afford_Grenade").transform.GetChild(0).gameObject.SetActive(true);
			GameObject.Find("Cant_Afford_Grenade").GetComponent<Alert_CantAffordGrenade>().ChangeText();
		}
	}
	
	public void Clicked_Weapon(String weaponName){
		Play_Click_Sound();
		
		// Button names end in the slot digit. For example, 'Laser Pistol2' gives slot 2, and
		// removing the last character leaves 'Laser Pistol'.
		int currentSlot = 1;
		if (weaponName.EndsWith("2")){
			currentSlot = 2;
		}
		
		// Price and sprite are read before the name is trimmed, because GameObject.Find needs the
		// full button name including its digit.
		int weaponPrice = GameObject.Find(weaponName).GetComponent<Loadout_Weapons>().Price;
		Sprite InfoImage = GameObject.Find(weaponName).GetComponent<Image>().sprite;
		
		// Removes the "1" at the end of name
		weaponName = weaponName.Remove(weaponName.Length-1);
		
		// Fixed order of ten names. The index found here addresses SaveData.IsWeaponOwned and
		// WeaponUpgradeLevel, so this order must match those arrays and the copies in
		// Loadout_Weapons.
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
		
		int savedIndex = savedArray.IndexOf(weaponName);


			//Check if owned
			if (SaveData.IsWeaponOwned[savedIndex]){
			
				//Check if already equipped in other slot
				bool equippedInOtherSlot;
				// An owned weapon branches three ways. If it is in the other slot, a swap or
				// already-equipped alert opens. If it is in this slot, the upgrade flow runs.
				// Otherwise it is equipped here at once.
				if (currentSlot==1){
					equippedInOtherSlot = (SaveData.Slot2Name == weaponName);
				}else{
					equippedInOtherSlot = (SaveData.Slot1Name == weaponName);
				}
				
				//Check if already equipped in current slot
				bool equippedInThisSlot;
				if (currentSlot==1){
					equippedInThisSlot = (SaveData.Slot1Name == weaponName);
				}else{
					equippedInThisSlot = (SaveData.Slot2Name == weaponName);
				}
				
				if (equippedInOtherSlot){
					
					// The swap alert appears when Slot2Name holds a name. When Slot2Name is null
					// or empty, the plain already-equipped alert is shown instead.
					if (SaveData.Slot2Name != String.Empty && SaveData.Slot2Name != null){
						GameObject.Find("Already_Equipped_Swap").transform.GetChild(0).gameObject.SetActive(true);
						GameObject.Find("Already_Equipped_Swap").GetComponent<Alert_Swap>().ChangeText(weaponName, InfoImage, currentSlot);
					}else{
						GameObject.Find("Already_Equipped").transform.GetChild(0).gameObject.SetActive(true);
						GameObject.Find("Already_Equipped").GetComponent<Alert_AlreadyEquipped>().ChangeText(weaponName, InfoImage, currentSlot);
					}
					
					
				}else if (equippedInThisSlot){
					
					//Check if weapon can be upgraded
					int upgradePrice = 1234567;
					// The upgrade price comes from the button of the weapon equipped in the
					// current slot, named slot name plus digit. For example, 'SMG' in slot 1 gives
					// 'SMG1'.
					if (currentSlot==1){
						upgradePrice = GameObject.Find(SaveData.Slot1Name + "1").GetComponent<Loadout_Weapons>().UpgradePrice;
					}else{
						upgradePrice = GameObject.Find(SaveData.Slot2Name + "2").GetComponent<Loadout_Weapons>().UpgradePrice;
					}
					
					
					int level = SaveData.WeaponUpgradeLevel[savedIndex];
					// Levels stop at 5. At level 5 the maxed-out alert replaces any upgrade
					// prompt, which matches Alert_Confirm_Upgrade adding one level per confirm.
					if (level<5){
						
						//Check if you have enough SpaceOre to upgrade
						if (SaveData.SpaceOre>=upgradePrice){
							
							//Stat Changes
							float damage = 10f;
							float accuracy = 0.2f;
							float firerate = 0.05f;
							
							float nextDamage = 15f;
							float nextAccuracy = 0.1f;
							float nextFirerate = 0.03f;
							
							GameObject.Find("Confirm_Upgrade").transform.GetChild(0).gameObject.SetActive(true);
							// The confirm alert is given level+1 to display. No ore is taken until
							// Alert_Confirm_Upgrade runs.
							GameObject.Find("Confirm_Upgrade").GetComponent<Alert_ConfirmUpgrade>().ChangeText(weaponName, upgradePrice, InfoImage,
							                                                                                   damage, accuracy, firerate, nextDamage, nextAccuracy, nextFirerate, level+1);
							
						}else{
							
							GameObject.Find("Cant_Afford_Upgrade").transform.GetChild(0).gameObject.SetActive(true);
							GameObject.Find("Cant_Afford_Upgrade").GetComponent<Alert_CantAffordUpgrade>().ChangeText(weaponName, level+1, upgradePrice, InfoImage);
							
						}
						
					}else{
						
						GameObject.Find("Already_Upgraded").transform.GetChild(0).gameObject.SetActive(true);
						GameObject.Find("Already_Upgraded").GetComponent<Alert_MaxedOut>().ChangeText(weaponName, InfoImage);
						
					}
					
				}else{
					
					
					//Equip the Weapon
					if (currentSlot==1){
						// Equipping costs nothing and takes effect at once: the slot name is
						// replaced, saved, and every button repainted so the highlight moves to
						// the new weapon.
						SaveData.Slot1Name = weaponName;
					}else{
						SaveData.Slot2Name = weaponName;
					}
					
					try{
						SaveData.Save();
					}catch (Exception e){
						print (e.ToString());
					}
					
					foreach (GameObject wpn in GameObject.FindGameObjectsWithTag("WeaponButton")){
							wpn.GetComponent<Loadout_Weapons>().Check_If_Owned();
							wpn.GetComponent<Loadout_Weapons>().Update_Stats();
					}
					
				}
				
		}else{
			
			//Attempt to Purchase
			
			if (SaveData.SpaceOre>=weaponPrice){
				
				float damage = 10f;
				float accuracy = 0.2f;
				float firerate = 0.05f;
					
				// Buying only opens the confirm alert here. The ore is taken later, in
				// Alert_Confirm_Purchase.
				GameObject.Find("Confirm_Purchase").transform.GetChild(0).gameObject.SetActive(true);
				GameObject.Find("Confirm_Purchase").GetComponent<Alert_ConfirmWeapon>().ChangeText(weaponName, weaponPrice, InfoImage,
				                                                                                   damage, accuracy, firerate);
					
					
			}else{
				
				GameObject.Find("Cant_Afford_Weapon").transform.GetChild(0).gameObject.SetActive(true);
				GameObject.Find("Cant_Afford_Weapon").GetComponent<Alert_CantAffordWeapon>().ChangeText(weaponName, weaponPrice, InfoImage);
			}

			
		}
		
	}
	

	void Alert_Confirm_Swap(){
		// Exchanges the two slot names: for example, Slot1 'SMG' and Slot2 'RPG' become 'RPG' and
		// 'SMG'. The change is then saved and the buttons repainted before the alerts close.
		String temp = SaveData.Slot1Name;
		SaveData.Slot1Name = SaveData.Slot2Name;
		SaveData.Slot2Name = temp;
		SaveData.Save();
		
		foreach (GameObject wpn in GameObject.FindGameObjectsWithTag("WeaponButton")){
			wpn.GetComponent<Loadout_Weapons>().Check_If_Owned();
			wpn.GetComponent<Loadout_Weapons>().Update_Stats();
		}
		
		Alert_Cancel();
	}
	
	void Alert_Confirm_Purchase(){
		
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
		
		// The index of BuyWeapon selects which ownership flag and upgrade level the purchase sets.
		int savedIndex = savedArray.IndexOf(BuyWeapon);
		
		//Equip the Weapon
		if (openSlot==1){
			// The bought weapon goes into the open slot. Its price is then taken from the button
			// named BuyWeapon plus the slot digit; for example, 'RPG' in slot 2 gives 'RPG2'.
			SaveData.Slot1Name = BuyWeapon;
		}else{
			SaveData.Slot2Name = BuyWeapon;
		}
		
		//Buy it
		SaveData.SpaceOre -= GameObject.Find(BuyWeapon+openSlot.ToString()).GetComponent<Loadout_Weapons>().Price;
		// A new weapon starts at upgrade level 1, the level from which Update_Stats scales its
		// stats.
		SaveData.IsWeaponOwned[savedIndex] = true;
		SaveData.WeaponUpgradeLevel[savedIndex] = 1;
		
		foreach (GameObject wpn in GameObject.FindGameObjectsWithTag("WeaponButton")){
			wpn.GetComponent<Loadout_Weapons>().Check_If_Owned();
			wpn.GetComponent<Loadout_Weapons>().Update_Stats();
		}
		
		// An empty second slot is filled with 'Pistol', so after a purchase both slots hold a
		// weapon.
		if (SaveData.Slot2Name== string.Empty || SaveData.Slot2Name==null){
			SaveData.Slot2Name = "Pistol";
		}
		
		if (Social.localUser.authenticated && Application.isMobilePlatform){
			string achievementID = "achievement_buyweapon";
			double progress = 100;
			
			Action<bool> callback = delegate(bool result){
				if (result){
					print("Submitted achievement: Bought a New Weapon");
				}else{
					print("Failed submission: Bought a New Weapon");
				}
			};
			Social.ReportProgress(achievementID, progress, callback);
		}
		
		try{
			SaveData.Save();
		}catch (Exception e){
			print (e.ToString());
		}
		
		Alert_Cancel();
	}
	
	void Alert_Confirm_Upgrade(){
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
		
		int savedIndex=0;
		
		//Pay for the Upgrade
		if (openSlot==1){
			// The upgraded weapon is whichever weapon sits in the open slot, and its upgrade price
			// is read from that slot's button.
			savedIndex = savedArray.IndexOf(SaveData.Slot1Name);
			SaveData.SpaceOre -= GameObject.Find(SaveData.Slot1Name+"1").GetComponent<Loadout_Weapons>().UpgradePrice;
		}else{
			savedIndex = savedArray.IndexOf(SaveData.Slot2Name);
			SaveData.SpaceOre -= GameObject.Find(SaveData.Slot2Name+"2").GetComponent<Loadout_Weapons>().UpgradePrice;
		}
		
		SaveData.WeaponUpgradeLevel[savedIndex] += 1;
		
		// The full-upgrade achievement is reported once the level reaches 5. For example,
		// confirming at level 4 raises it to 5 and sends the report.
		if (Social.localUser.authenticated && Application.isMobilePlatform && SaveData.WeaponUpgradeLevel[savedIndex]>=5){
			string achievementID = "achievement_fullupgrade";
			double progress = 100;
			
			Action<bool> callback = delegate(bool result){
				if (result){
					print("Submitted achievement: Fully Upgraded");
				}else{
					print("Failed submission: Fully Upgraded");
				}
			};
			Social.ReportProgress(achievementID, progress, callback);
		}
		
		try{
			SaveData.Save();
		}catch (Exception e){
			print (e.ToString());
		}
		
		// Repainting after the level change lets Update_Stats write the raised stats into the
		// weapon object and redraw the bars.
		foreach (GameObject wpn in GameObject.FindGameObjectsWithTag("WeaponButton")){
			wpn.GetComponent<Loadout_Weapons>().Check_If_Owned();
			wpn.GetComponent<Loadout_Weapons>().Update_Stats();
		}
		
		Alert_Cancel();
	}
	
	void Alert_Confirm_BuySpaceOre(){
		Fading.FadeOut("spaceOre");
		Alert_Cancel();
	}
	
	/// <summary>
	/// Hides all eight alert panels, whichever is open. Every confirm handler ends by calling this
	/// method, so it also gives them their click sound.
	/// </summary>
	void Alert_Cancel(){
		Play_Click_Sound();
		GameObject.Find("Cant_Afford_Weapon").transform.GetChild(0).gameObject.SetActive(false);
		GameObject.Find("Cant_Afford_Upgrade").transform.GetChild(0).gameObject.SetActive(false);
		GameObject.Find("Cant_Afford_Grenade").transform.GetChild(0).gameObject.SetActive(false);
		GameObject.Find("Confirm_Purchase").transform.GetChild(0).gameObject.SetActive(false);
		GameObject.Find("Confirm_Upgrade").transform.GetChild(0).gameObject.SetActive(false);
		GameObject.Find("Already_Upgraded").transform.GetChild(0).gameObject.SetActive(false);
		GameObject.Find("Already_Equipped").transform.GetChild(0).gameObject.SetActive(false);
		GameObject.Find("Already_Equipped_Swap").transform.GetChild(0).gameObject.SetActive(false);
	}
}
