/*
 * Runs once at app start. It loads saved values, clears the Ads flag, asks the platform social
 * service to sign in the local user on mobile, fills in default weapon slot names when none were
 * saved, and prints the loaded save values to the log.
 */
using UnityEngine;

public class StartApp : MonoBehaviour {

	void Start () {

		//Load game values and reset ads
		SaveData.Load();
		SaveData.Load();
		SaveData.Ads = false;

		//Setup gamecenter
		try {
			if (Application.isMobilePlatform) {
				// Sign-in reports back through the callback, which only logs the result. Any
				// exception here is caught, so startup continues without it.
				Social.Active.Authenticate(Social.localUser,
				                           (bool result) => {
					if (result)
						print ("Successful login: " + Social.localUser.userName);
					else
						print ("Failed login.");
				});
			}
		} catch (System.Exception e) {print ("ERROR: StartApp.cs - Start() - Gamecenter - " + e.ToString());}

		//Check values
		if (SaveData.Slot1Name == null)
			SaveData.Slot1Name = "Pistol";
		// Slot 1 defaults to the Pistol and slot 2 to empty. The log line below calls ToString on
		// both names, so neither can be left null.
		if (SaveData.Slot2Name == null)
			SaveData.Slot2Name = string.Empty;

		//Output save slot
		print (
			SaveData.Version.ToString () + " Version - "
			+ SaveData.EveryplayRecording.ToString () + " Everyplay Recording - " 
			+ SaveData.showRatePopup.ToString () + " Show Rate Popup - " + SaveData.Controls.ToString() + " Control Scheme - " + SaveData.ScreenShake.ToString() + " Screen Shake - " + SaveData.SpaceOre.ToString() + " Space Ore - " 
			+ SaveData.Grenades.ToString() + " Grenades - " + SaveData.Slot1Name.ToString () + " Slot 1 - " + SaveData.Slot2Name.ToString () + " Slot 2 - " + SaveData.IsWeaponOwned.ToString() + " Weapons Owned - " + SaveData.WeaponUpgradeLevel.ToString() + " Weapon Levels - " 
			+ SaveData.TotalKills.ToString () + " Total Kills - " + SaveData.TotalDeaths.ToString () + " Total Deaths - " 
			+ SaveData.TotalPowerups.ToString() + " Total Powerups - " + SaveData.TotalSpaceOre.ToString() + " Total Space Ore - " 
			+ SaveData.HighestLevelReached.ToString() + " Highest Level Reached");

		print ("Started app.");

	}

}
