/*
 * Persists player progress and settings as XML in saved_data.txt under
 * Application.persistentDataPath. SavedData is the serialized shape, while SaveData holds the live
 * values in static fields that the rest of the game reads and writes. Save copies the statics into
 * a new SavedData and overwrites the file. Load copies the values back only when the stored
 * version matches Version; otherwise it calls Reset, which deletes the file and runs Load again so
 * defaults are rebuilt and saved. A missing file also yields defaults plus a save, while an
 * exception during loading sets defaults in memory only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

[System.Serializable]
public class SavedData{
	public int totalKills;
	public int totalSpaceOre;
	public int highestLevel;
	public int totalDeaths;
	public int totalPowerups;

	public int bossKills;

	public int SpaceOre;
	public int Grenades;
	public string slot1name;
	public string slot2name;

	/// <summary>
	/// These lists are index-aligned per weapon. The defaults hold ten entries, with only the first
	/// owned, at level 1.
	/// </summary>
	public List<bool> weaponOwned;
	public List<int> weaponLevel;
    public bool mute;
    public ControlScheme controlScheme;
    public bool screenShake;
    public bool everyplayRecord;
    public bool allowPopup;
    /// <summary>
    /// Defaults to true, so a file lacking this element loads with ads on.
    /// </summary>
    public bool ads = true;
    /// <summary>
    /// Compared against SaveData.Version on load; a mismatch discards the whole file.
    /// </summary>
    public string version;
}

public class SaveData : MonoBehaviour {
	public static int TotalSpaceOre;
	public static int TotalKills;
	public static int TotalDeaths;
	public static int HighestLevelReached;
	public static int TotalPowerups;
	
	public static int BossKills;
	
	//User Data
	public static int SpaceOre;
	public static int Grenades;
	public static string Slot1Name = "Pistol";
	public static string Slot2Name;
	public static List<bool> IsWeaponOwned;
	public static List<int> WeaponUpgradeLevel;

    //Settings Data
    public static bool Mute;
    public static ControlScheme Controls;
    public static bool ScreenShake = true;
    public static bool EveryplayRecording = true;
    public static bool showRatePopup;
    public static bool Ads = true;

    /// <summary>
    /// Changing this value makes every existing save fail the version check in Load and get reset
    /// to defaults.
    /// </summary>
    public static string Version = "0.14";

	public static void Save () {
		XmlSerializer serializer = new XmlSerializer(typeof(SavedData));
		// File.Create truncates any existing file, so each save fully replaces the previous one.
		FileStream file = File.Create(Application.persistentDataPath + "/saved_data.txt");
		SavedData data = new SavedData();
		
		data.totalSpaceOre = TotalSpaceOre;
		data.totalKills = TotalKills;
		data.highestLevel = HighestLevelReached;
		data.totalDeaths = TotalDeaths;
		data.totalPowerups = TotalPowerups;

		data.bossKills = BossKills;

		data.SpaceOre = SpaceOre;
		data.Grenades = Grenades;
		data.slot1name = Slot1Name;
		data.slot2name = Slot2Name;
		// The lists are assigned by reference, so the serialized object shares them with the
		// static fields.
		data.weaponOwned = IsWeaponOwned;
		data.weaponLevel = WeaponUpgradeLevel;
        data.screenShake = ScreenShake;
        data.mute = Mute;
        data.everyplayRecord = EveryplayRecording;
        data.controlScheme = Controls;
        data.allowPopup = showRatePopup;
        // data.ads already starts as true, so copying it only when Ads is false stores the same
        // value as copying it always.
        if(!Ads) {
            data.ads = Ads;
        }
        data.version = Version;
		
        serializer.Serialize(file,data);
        file.Close();
        print("Saved data to save file.");
    }

	public static void Load () {
        try
        {
		    if(File.Exists(Application.persistentDataPath + "/saved_data.txt")) {
			    XmlSerializer serializer = new XmlSerializer(typeof(SavedData));
			    SavedData data;
			    using (FileStream file = File.Open (Application.persistentDataPath + "/saved_data.txt", FileMode.Open))
				    data = (SavedData) serializer.Deserialize (file);
                // Values are restored only from a save written with the current Version string.
                if(data.version == Version) {
    			    TotalSpaceOre = data.totalSpaceOre;
    			    TotalKills = data.totalKills;
    			    TotalPowerups = data.totalPowerups;
    			    TotalDeaths = data.totalDeaths;
    			    HighestLevelReached = data.highestLevel;
    			    BossKills = data.bossKills;
    			    SpaceOre = data.SpaceOre;
    			    Grenades = data.Grenades;
    			    Slot1Name = data.slot1name;
    			    Slot2Name = data.slot2name;
    			    IsWeaponOwned = data.weaponOwned;
    			    WeaponUpgradeLevel = data.weaponLevel;
    			    Mute = data.mute;
    			    Controls = data.controlScheme;
    			    ScreenShake = data.screenShake;
    			    EveryplayRecording = data.everyplayRecord;
    			    showRatePopup = data.allowPopup;
                    Ads = data.ads;
                }
                else {
                    Reset();
                }
			    // This message is printed on both the matched-version path and the Reset path.
			    print("Loaded data from save file.");
		    }
		    else {
			    // With no file yet, the data starts from defaults and is written out so the next
			    // Load finds a file.
			    TotalKills = 0;
			    TotalDeaths = 0;
			    TotalPowerups = 0;
			    TotalSpaceOre = 0;
			    HighestLevelReached = 0;
			    
			    BossKills = 0;
			    
			    SpaceOre = 0;
			    Grenades = 0;
			    Slot1Name = "Pistol";
			    Slot2Name = string.Empty;
			    
			    // There are ten weapon entries: index 0 starts owned with upgrade level 1, and the
			    // rest start unowned at level 0.
			    IsWeaponOwned = new List<bool>();
			    IsWeaponOwned.Add(true);
			    IsWeaponOwned.Add(false);
			    IsWeaponOwned.Add(false);
			    IsWeaponOwned.Add(false);
			    IsWeaponOwned.Add(false);
			    IsWeaponOwned.Add(false);
			    IsWeaponOwned.Add(false);
			    IsWeaponOwned.Add(false);
			    IsWeaponOwned.Add(false);
			    IsWeaponOwned.Add(false);
			    
			    WeaponUpgradeLevel = new List<int>();
			    WeaponUpgradeLevel.Add(1);
			    WeaponUpgradeLevel.Add(0);
			    WeaponUpgradeLevel.Add(0);
			    WeaponUpgradeLevel.Add(0);
			    WeaponUpgradeLevel.Add(0);
			    WeaponUpgradeLevel.Add(0);
			    WeaponUpgradeLevel.Add(0);
			    WeaponUpgradeLevel.Add(0);
			    WeaponUpgradeLevel.Add(0);
			    WeaponUpgradeLevel.Add(0);

			    Mute = false;
			    Controls = ControlScheme.joysticks;
			    ScreenShake = true;
			    EveryplayRecording = true;
			    showRatePopup = true;
                Ads = true;
			    
			    print("Reset data to defaults.");
			    
			    // Saving here creates the file, with the current Version.
			    Save();
		    }
        }
        catch(Exception e)
        {
			// Any exception thrown in the try block ends up here. The defaults are set in memory
			// but not saved, so the file on disk is left as it was.
			TotalKills = 0;
		    TotalDeaths = 0;
		    TotalPowerups = 0;
		    TotalSpaceOre = 0;
		    HighestLevelReached = 0;
		    
		    BossKills = 0;
		    
		    SpaceOre = 0;
		    Grenades = 0;
		    Slot1Name = "Pistol";
		    Slot2Name = string.Empty;
		    
		    IsWeaponOwned = new List<bool>();
		    IsWeaponOwned.Add(true);
		    IsWeaponOwned.Add(false);
		    IsWeaponOwned.Add(false);
		    IsWeaponOwned.Add(false);
		    IsWeaponOwned.Add(false);
		    IsWeaponOwned.Add(false);
		    IsWeaponOwned.Add(false);
		    IsWeaponOwned.Add(false);
		    IsWeaponOwned.Add(false);
		    IsWeaponOwned.Add(false);
		    
		    WeaponUpgradeLevel = new List<int>();
		    WeaponUpgradeLevel.Add(1);
		    WeaponUpgradeLevel.Add(0);
		    WeaponUpgradeLevel.Add(0);
		    WeaponUpgradeLevel.Add(0);
		    WeaponUpgradeLevel.Add(0);
		    WeaponUpgradeLevel.Add(0);
		    WeaponUpgradeLevel.Add(0);
		    WeaponUpgradeLevel.Add(0);
		    WeaponUpgradeLevel.Add(0);
		    WeaponUpgradeLevel.Add(0);
		    
		    Mute = false;
		    Controls = ControlScheme.joysticks;
		    ScreenShake = true;
		    EveryplayRecording = true;
		    showRatePopup = true;
            Ads = true;
		    
		    print("ERROR: Reset data to defaults - " + e.ToString());
        }
	}

	public static void Reset() {
        try
        {
		    // A failed delete is only printed, and Load still runs afterwards.
		    File.Delete(Application.persistentDataPath + "/saved_data.txt");
		}
    	catch(Exception e)
    	{
    		print(e.ToString());
	    }
		// With the file gone, Load takes the missing-file path and writes fresh defaults.
		Load();
	}
}
