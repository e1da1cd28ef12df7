/*
 * Handles the credits screen buttons. Each Clicked_ handler first plays a click, then either fades
 * back to the main menu scene or opens an external page with Application.OpenURL.
 */
using UnityEngine;

public class Credits : MonoBehaviour {

	void Play_Click_Sound () {
		
		// No click is played while SaveData.Mute is set. The pitch varies by up to 2.5 percent and
		// the volume between 0.9 and 1, so repeated clicks don't sound identical.
		if (!SaveData.Mute) {
			GetComponent<AudioSource>().pitch = Random.Range(.975f, 1.025f);
			GetComponent<AudioSource>().volume = Random.Range (.9f, 1f);
			GetComponent<AudioSource>().Play ();
		}
	}

	void Clicked_Return() {
		
		Play_Click_Sound();

		// Mobile builds return to their own main menu scene.
		if (Application.isMobilePlatform) {
			Fading.FadeOut("mainMenuMobile");
		} else {
			Fading.FadeOut("mainMenu2");
		}
		
	}
	
	void Clicked_Rate() {
		
		Play_Click_Sound();
		
		string app_id = "YOUR_APP_ID";
		string app_url = "itms-apps://itunes.apple.com/app/id" + app_id;
		
		Application.OpenURL(app_url);
		
	}

	void Clicked_Instagram () {
		Play_Click_Sound ();
		string url = "https://instagram.com/examplestudio";
		Application.OpenURL (url);
	}

	void Clicked_CynerelSoftware() {
		Play_Click_Sound();
		
		string url = "http://studio.example/";
		
		Application.OpenURL(url);
		
	}
	
	void Clicked_Twitter() {
		
		Play_Click_Sound();
		
		string url = "https://twitter.com/examplestudio";
		
		Application.OpenURL(url);
		
	}

}
