/*
 * Drives the game over screen. While the game is not paused and player health is zero or below,
 * space or return restarts gameplay. The private handlers serve the screen's buttons, and each one
 * plays a randomised click first. Scene names depend on Application.isMobilePlatform, since
 * gameplay, the main menu and the loadout each have a separate mobile scene.
 */
using UnityEngine;

public class Buttons_Gameover : MonoBehaviour {
	
	void Update () {
	
		if (!Paused.gamePaused) {
			if (PlayerHealth.health <= 0) {
				Run_Update();
			}
		}

	}
	
	void Run_Update () {
		
		try {
		
			if (PlayerHealth.health <= 0) {
			
				// Detect keyboard press
				if (Input.GetKeyDown ("space") || Input.GetKeyDown ("return")) {
				
					if (Application.isMobilePlatform) {
						Fading.FadeOut("gameplayMobile");
					} else {
						Fading.FadeOut ("gameplay");
					}
				
				}

			}
		} catch {
			print ("ERROR: Buttons_Gameover.cs - Run_Update");
		}
	
	}
	
	private void Play_Click_Sound() {
		
		try {
			GetComponent<AudioSource>().pitch = Random.Range(.95f, 1.05f);
			GetComponent<AudioSource>().volume = Random.Range (.9f, 1f);
			GetComponent<AudioSource>().Play ();
		} catch {
			print ("ERROR: Buttons_Gameover.cs - Play_Click_Sound");
		}
		
	}
	
	// Replay
	private void Replay() { 
		
		Play_Click_Sound();
		if (Application.isMobilePlatform) {
			Fading.FadeOut("gameplayMobile");
		} else {
			Fading.FadeOut ("gameplay");
		}
		
	}
	
	// Main Menu
	private void Main_Menu() {
	
		Play_Click_Sound();
		if (Application.isMobilePlatform) {
			Fading.FadeOut("mainMenuMobile");
		} else {
			Fading.FadeOut ("mainMenu2");
		}
	
	}
	
	// Loadout
	private void Loadout() {
		
		Play_Click_Sound();		
		if (Application.isMobilePlatform) {
			Fading.FadeOut("loadoutMobile");
		} else {
			Fading.FadeOut ("loadout3");
		}
		
	}
	
	private void Gamecenter_Clicked() {
		
		Play_Click_Sound();
		// Opens the platform leaderboard UI through Unity's Social API.
		Social.ShowLeaderboardUI();
		
	}
	
	private void Everyplay_Clicked() {
	
		Play_Click_Sound();
		
		// With recording enabled, the last Everyplay recording is played back; otherwise the
		// Everyplay view is opened.
		if (SaveData.EveryplayRecording) {
			Everyplay.PlayLastRecording();
		} else {
			Everyplay.Show();
		}
		
	}
		
	void Clicked_CynerelSoftware() {
		
		Play_Click_Sound();
		string url = "http://studio.example/";
		
		Application.OpenURL(url);
		
	}
	
}
