/*
 * Handles menu and loadout button clicks. Each Clicked_ handler plays a randomized click sound
 * unless muted, then does one of three things: fades to a scene chosen by platform, opens an
 * external view, or spends SpaceOre from SaveData. Shop handlers compare the price with
 * SaveData.SpaceOre, change the shared SaveData fields, save, and then refresh the Stats panels
 * and weapon buttons so the UI matches the new state. Weapon names become SaveData array indices
 * through the position of each name in a ten-entry list. A save failure is printed, and the
 * in-memory changes stay in place.
 */
using UnityEngine;
using System.Collections.Generic;

public class Buttons : MonoBehaviour 
{
	/// <summary>
	/// Mirrors whether DropdownPanel is shown; it starts false to match the panel being deactivated
	/// in Start.
	/// </summary>
	bool dropdown;
	GameObject panel;

	void Start () 
	{
		dropdown = false;
		// GameObject.Find only finds active objects, so the panel must be looked up before the
		// next line deactivates it.
		panel = GameObject.Find("DropdownPanel");
		panel.SetActive(false);
	}

	/// <summary>
	/// On non-mobile builds, space or return works as a keyboard shortcut: in the loadout3 scene it
	/// starts gameplay, and in any other scene it opens the loadout.
	/// </summary>
	void Update()
	{
		if(!Application.isMobilePlatform)
		{
			if(Application.loadedLevelName == "loadout3")
			{
				if(Input.GetKeyDown("space") || Input.GetKeyDown("return"))
				{
					if(Application.isMobilePlatform)
						Fading.FadeOut("gameplayMobile");
					else
						Fading.FadeOut("gameplay");
				}
			}
			else
			{
				if(Input.GetKeyDown("space") || Input.GetKeyDown("return"))
				{
					if(Application.isMobilePlatform)
						Fading.FadeOut("loadoutMobile");
					else
						Fading.FadeOut("loadout3");
				}
			}
		}
	}

	/// <summary>
	/// Small random changes to pitch and volume keep repeated clicks from sounding identical; pitch
	/// lands between 0.975 and 1.025.
	/// </summary>
	void Play_Click_Sound()
	{
		if(!SaveData.Mute)
		{
			GetComponent<AudioSource>().pitch = Random.Range(0.975f, 1.025f);
			GetComponent<AudioSource>().volume = Random.Range(0.9f,1f);
			GetComponent<AudioSource>().Play();
		}
	}
	/// <summary>
	/// A much lower pitch, around 0.7, marks a refused action, such as too little SpaceOre or an
	/// upgrade already at level 5.
	/// </summary>
	void Play_Error_Sound()
	{
		if(!SaveData.Mute)
		{
			GetComponent<AudioSource>().pitch = Random.Range(0.675f, 0.725f);
			GetComponent<AudioSource>().volume = Random.Range(2.4f,2.5f);
			GetComponent<AudioSource>().Play();
		}
	}
	void Clicked_Loadout()
	{
		Play_Click_Sound();
		
		if(Application.isMobilePlatform)
			Fading.FadeOut("loadoutMobile");
		else
			Fading.FadeOut("loadout3");
	}
	void Clicked_Info()
	{
		Play_Click_Sound();
		
		if(Application.isMobilePlatform)
			Fading.FadeOut("creditsMobile");
		else
			Fading.FadeOut("credits");
	}
	void Clicked_Help()
	{
		Play_Click_Sound();
	}
	void Clicked_Everyplay()
	{
		Play_Click_Sound();
		
		Everyplay.Show();
	}
	void Clicked_Gamecenter()
	{
		Play_Click_Sound();
		
		Social.ShowLeaderboardUI();
	}
	void Clicked_Settings()
	{
		Play_Click_Sound();
		
		if(Application.isMobilePlatform)
			Fading.FadeOut("settingsMobile");
		else
			Fading.FadeOut("settings");
	}
	void Clicked_CynerelSoftware()
	{
		Play_Click_Sound();

		string url = "http://studio-homepage.example/";
		Application.OpenURL(url);
	}
	void Clicked_Fullscreen()
	{
		Play_Click_Sound();
		
		Screen.fullScreen = !Screen.fullScreen;
	}
	/// <summary>
	/// Flips the flag and shows or hides the panel to match, so successive clicks alternate.
	/// </summary>
	void Clicked_Dropdown()
	{
		Play_Click_Sound();
		
		dropdown = !dropdown;
		panel.SetActive(dropdown);
	}





	/// <summary>
	/// Buys one grenade at the price read from the Grenades_Count display. Ore is deducted and the
	/// count raised before saving, so a failed save still leaves the purchase in memory. With 30
	/// ore and a price of 25, ore drops to 5 and Grenades rises by one.
	/// </summary>
	void Clicked_Grenade()
	{
		int price = GameObject.Find("Grenades_Count").GetComponent<DisplayGrenades>().price;
		
		if(SaveData.SpaceOre >= price)
		{
			SaveData.SpaceOre -= price;
			SaveData.Grenades++;
			
			Play_Click_Sound();
			
			try
			{
				SaveData.Save();
			}
			catch(System.Exception e)
			{
				print(e);
			}
		}
		else
			Play_Error_Sound();
	}
	
	/// <summary>
	/// Raises the upgrade level of the slot 1 weapon by one, up to 5. The price comes from the
	/// loadout button named after the weapon plus "1", e.g. "SMG1". Stats1 is refreshed whether or
	/// not the upgrade went through.
	/// </summary>
	void Clicked_Upgrade1()
	{
		List<string> weaponNames = new List<string>();
		weaponNames.Add("Pistol");
		weaponNames.Add("Laser Pistol");
		weaponNames.Add("SMG");
		weaponNames.Add("Shotgun");
		weaponNames.Add("Laser Shotgun");
		weaponNames.Add("Assault Rifle");
		weaponNames.Add("Laser Assault Rifle");
		weaponNames.Add("RPG");
		weaponNames.Add("Pulse Cannon");
		weaponNames.Add("Beam Blade");
		
		// The name's position in this list is its index into SaveData.WeaponUpgradeLevel.
		int saveIndex = weaponNames.IndexOf(SaveData.Slot1Name);
		int price = GameObject.Find(SaveData.Slot1Name + "1").GetComponent<Loadout_Weapons>().UpgradePrice;
		
		if(SaveData.SpaceOre >= price && SaveData.WeaponUpgradeLevel[saveIndex] < 5)
		{
			Play_Click_Sound();
			
			SaveData.SpaceOre -= price;
			SaveData.WeaponUpgradeLevel[saveIndex]++;
			
			try
			{
				SaveData.Save();
			}
			catch(System.Exception e)
			{
				print(e);
			}
		}
		else
			Play_Error_Sound();
		
		GameObject.Find("Stats1").GetComponent<Stats>().Update_Stats();
	}
	/// <summary>
	/// Works like the slot 1 upgrade, but slot 2 can be empty; an empty slot plays the error sound
	/// and changes nothing.
	/// </summary>
	void Clicked_Upgrade2()
	{
		if(SaveData.Slot2Name != string.Empty)
		{
			List<string> weaponNames = new List<string>();
			weaponNames.Add("Pistol");
			weaponNames.Add("Laser Pistol");
			weaponNames.Add("SMG");
			weaponNames.Add("Shotgun");
			weaponNames.Add("Laser Shotgun");
			weaponNames.Add("Assault Rifle");
			weaponNames.Add("Laser Assault Rifle");
			weaponNames.Add("RPG");
			weaponNames.Add("Pulse Cannon");
			weaponNames.Add("Beam Blade");
			
			int saveIndex = weaponNames.IndexOf(SaveData.Slot2Name);
			int price = GameObject.Find(SaveData.Slot2Name + "2").GetComponent<Loadout_Weapons>().UpgradePrice;
			
			if(SaveData.SpaceOre >= price && SaveData.WeaponUpgradeLevel[saveIndex] < 5)
			{
				Play_Click_Sound();
				
				SaveData.SpaceOre -= price;
				SaveData.WeaponUpgradeLevel[saveIndex]++;
				
				try
				{
					SaveData.Save();
				}
				catch(System.Exception e)
				{
					print(e);
				}
			}
			else
				Play_Error_Sound();
			
			GameObject.Find("Stats2").GetComponent<Stats>().Update_Stats();
		}
		else
			Play_Error_Sound();
	}
	
	/// <summary>
	/// weaponString is a weapon name with the slot digit appended, e.g. "Shotgun2". An owned weapon
	/// is equipped into that slot, or the two slots swap if it already sits in the other slot. An
	/// unowned weapon is bought if there is enough ore, set to upgrade level 1 and equipped.
	/// Afterwards every WeaponButton and both Stats panels are refreshed. An exception is printed,
	/// and changes made before it stay in place.
	/// </summary>
	public void Clicked_Weapon(string weaponString)
	{
		try
		{
			int slot = 1;
			
			// Any suffix other than "2" is treated as slot 1.
			if(weaponString.EndsWith("2"))
				slot = 2;
			
			
			int price = GameObject.Find(weaponString).GetComponent<Loadout_Weapons>().Price;
			
			// Drops the trailing slot digit so the name matches the weaponNames entries:
			// "Shotgun2" becomes "Shotgun".
			weaponString = weaponString.Remove(weaponString.Length-1);
			
			List<string> weaponNames = new List<string>();
			weaponNames.Add("Pistol");
			weaponNames.Add("Laser Pistol");
			weaponNames.Add("SMG");
			weaponNames.Add("Shotgun");
			weaponNames.Add("Laser Shotgun");
			weaponNames.Add("Assault Rifle");
			weaponNames.Add("Laser Assault Rifle");
			weaponNames.Add("RPG");
			weaponNames.Add("Pulse Cannon");
			weaponNames.Add("Beam Blade");
			
			
			int weaponNumber = weaponNames.IndexOf(weaponString);
			
			
			
			if(SaveData.IsWeaponOwned[weaponNumber])
			{
				// True when the chosen weapon is already equipped in the other slot; the slots
				// then trade contents instead of holding the same weapon twice.
				bool swapSlots;
				if(slot == 1)
					swapSlots = (SaveData.Slot2Name == weaponString);
				else
					swapSlots = (SaveData.Slot1Name == weaponString);
				
				
				if(swapSlots)
				{
					// A swap needs slot 2 to be filled; with it empty there is nothing to trade.
					if(SaveData.Slot2Name != string.Empty)
					{
						Play_Click_Sound();
						
						string temp = SaveData.Slot1Name;
						SaveData.Slot1Name = SaveData.Slot2Name;
						SaveData.Slot2Name = temp;
						
						try
						{
							SaveData.Save();
						}
						catch(System.Exception e)
						{
							print(e);
						}
					}
					else
						Play_Error_Sound();
				}
				else
				{
					Play_Click_Sound();
					
					if(slot == 1)
						SaveData.Slot1Name = weaponString;
					else
						SaveData.Slot2Name = weaponString;


					try
					{
						SaveData.Save();
					}
					catch(System.Exception e)
					{
						print(e);
					}
				}
			}
			else
			{
				if(SaveData.SpaceOre >= price)
				{
					Play_Click_Sound();
					
					SaveData.SpaceOre -= price;
					SaveData.IsWeaponOwned[weaponNumber] = true;
					SaveData.WeaponUpgradeLevel[weaponNumber] = 1;
					
					if(slot == 1)
					{
						SaveData.Slot1Name = weaponString;
						// Buying into slot 1 while slot 2 is empty puts the Pistol in slot 2, so
						// both slots end up in use.
						if(SaveData.Slot2Name == null || SaveData.Slot2Name == string.Empty)
							SaveData.Slot2Name = "Pistol";
					}
					else
						SaveData.Slot2Name = weaponString;
					
					
					try
					{
						SaveData.Save();
					}
					catch(System.Exception e)
					{
						print(e);
					}
				}
				else
					Play_Error_Sound();
			}
			
			
			// Lets every weapon button re-read ownership after the purchase or change.
			foreach(GameObject weapon in GameObject.FindGameObjectsWithTag("WeaponButton"))
				weapon.GetComponent<Loadout_Weapons>().Check_If_Owned();
			
			GameObject.Find("Stats1").GetComponent<Stats>().Update_Stats();
			GameObject.Find("Stats2").GetComponent<Stats>().Update_Stats();
		}
		catch(System.Exception e)
		{
			print("ERROR: Buttons.cs - Clicked_Weapon() - " + e.ToString());
		}
	}
}
