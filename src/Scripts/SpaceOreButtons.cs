/*
 * Handles a menu's buttons: each handler plays a click sound with slightly randomised pitch and
 * volume, and Return also fades out to the loadout3 scene.
 */
using UnityEngine;

public class SpaceOreButtons : MonoBehaviour {

	private void Play_Click_Sound(){
		// Stays silent when muted or within the first tenth of a second after the level loads.
		if(!SaveData.Mute && Time.timeSinceLevelLoad > 0.1f){
			GetComponent<AudioSource>().pitch = Random.Range(0.95f, 1.05f);
			GetComponent<AudioSource>().volume = Random.Range(0.5f, 0.6f);
			GetComponent<AudioSource>().Play();
		}
	}

	private void Clicked_Return(){
		Play_Click_Sound();
		Fading.FadeOut("loadout3");
	}

	private void Clicked_RemoveAds(){
		Play_Click_Sound();
	}

	private void Clicked_200(){
		Play_Click_Sound();
	}

	private void Clicked_500(){
		Play_Click_Sound();
	}

	private void Clicked_1000(){
		Play_Click_Sound();
	}
}
