/*
 * Advances the game to the next level. It raises SpawnEnemies.planetLevel, clears the per-level
 * spawn counters, raises the alien cap, unlocks enemy types by level and scales bosses. It then
 * shows the level alert and records any new highest level. Finally it reports level achievements
 * on authenticated mobile platforms and saves progress through SaveData.Save.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartLevel : MonoBehaviour {
	public static void End_Level () {
        // The counters reset so the new level starts with no aliens alive or spawned and no boss
        // spawned, while maxAliens grows by 15 per level.
        SpawnEnemies.planetLevel++;
        SpawnEnemies.aliveAliens = 0;
        SpawnEnemies.spawnedAliens = 0;
        SpawnEnemies.maxAliens += 15;
        SpawnEnemies.bossSpawned = 0;
        
        // The unlocks use >=, so each flag is set again on every later level and is never cleared
        // here.
        if(SpawnEnemies.planetLevel >= 3) {
            SpawnEnemies.isBug_Enabled = true;
        }
        
        if(SpawnEnemies.planetLevel >= 5) {
            SpawnEnemies.isQuick_Enabled = true;
        }
        
        if(SpawnEnemies.planetLevel >= 7) {
            SpawnEnemies.isUFO_Enabled = true;
        }
        
        if(SpawnEnemies.planetLevel >= 9) {
            SpawnEnemies.isGiant_Enabled = true;
        }
        
        if(SpawnEnemies.planetLevel >= 11) {
            SpawnEnemies.isGunslinger_Enabled = true;
        }
        
        if(SpawnEnemies.planetLevel >= 13) {
            SpawnEnemies.isBoss_Enabled = true;
        }
        
        // From level 14 on, bosses gain 125 health and 1 damage per level. bossMax grows only when
        // planetLevel is odd, because then planetLevel + 1 is even: 15 raises it and 14 does not.
        if(SpawnEnemies.planetLevel >= 14) {
            SpawnEnemies.bossHealth += 125;
            SpawnEnemies.bossDamage += 1;
            if((SpawnEnemies.planetLevel + 1) % 2 == 0) {
                SpawnEnemies.bossMax += 1;
            }
        }
        
        GlobalVariables.alert.text = "LEVEL " + SpawnEnemies.planetLevel.ToString();
        // Setting timeOfLastAlert restarts the HideAlert timer so the new text is shown afresh.
        GlobalVariables.alert.transform.GetComponent<HideAlert>().timeOfLastAlert = Time.time;
        
        // Errors here are swallowed, for example when no "Level" object exists and Find returns
        // null.
        try {
            GameObject.Find("Level").GetComponent<Text>().text = "Level " + SpawnEnemies.planetLevel.ToString();
        }
        catch {
			
        }
        
        // Only a strictly higher level updates the record and flags a high score.
        if(SpawnEnemies.planetLevel > SaveData.HighestLevelReached) {
            SaveData.HighestLevelReached = SpawnEnemies.planetLevel;
            PlayerHealth.hiscore = true;
        }
        
        //Report achievement progress
        if(Application.isMobilePlatform) {
            if(Social.localUser.authenticated) {
                // The equality checks report each achievement only when that exact level is
                // entered.
                if(SpawnEnemies.planetLevel == 5) {
                    Social.ReportProgress("achievement_level5",100.0f,result => {
                        if (result)
                            print("Submitted achievement: Reached Level 5");
                        else
                            print("Failed submission: Reached Level 5");
                    });
                }
                if(SpawnEnemies.planetLevel == 10) {
                    Social.ReportProgress("achievement_level10",100.0f,result => {
                        if (result)
                            print("Submitted achievement: Reached Level 10");
                        else
                            print("Failed submission: Reached Level 10");
                    });
                }
                if(SpawnEnemies.planetLevel == 15) {
                    Social.ReportProgress("achievement_level15",100.0f,result => {
                        if (result)
                            print("Submitted achievement: Reached Level 15");
                        else
                            print("Failed submission: Reached Level 15");
                    });
                }
            }
        }
        
        // Saving here persists the new highest level and all other SaveData statics at every level
        // change.
        SaveData.Save();
        
        print("Started level " + SpawnEnemies.planetLevel + ". There are " + SpawnEnemies.maxAliens + " aliens this level.");

    }
}
