/*
 * Drives a full-screen CanvasGroup fade between scenes through shared static flags.
 * FadeOut(screen) raises alpha by speed each frame until it passes 1, then loads the named scene
 * and starts fading back in; FadeIn lowers alpha back to 0. Music on the main camera follows the
 * fade, scaled to 0.2 in gameplay and 0.7 in other scenes except the intros, and is silenced when
 * muted. The canvas sorts on top only while the fade is visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fading : MonoBehaviour {

	/// <summary>
	/// This is the alpha change per frame; at 0.15, a full fade in either direction takes seven
	/// frames.
	/// </summary>
	public static float speed = 0.15f;

	public static string nextScreen;
	public static bool fadingIn;
	public static bool fadingOut;
	public static float currentFadeAmount;
	
	public bool startFadingIn;

	private AudioSource menuMusic;

	private void Start(){
		if(startFadingIn)
			GetComponent<CanvasGroup>().alpha = 1;

		// A scene that opens fully covered starts revealing itself straight away.
		if(GetComponent<CanvasGroup>().alpha == 1f){
			FadeIn();
		}

		menuMusic = GameObject.Find("mainCamera").GetComponent<AudioSource>();

		if(menuMusic != null){
			if(SaveData.Mute){
				menuMusic.volume = 0;
			}else if(Application.loadedLevelName == "gameplay"){
				menuMusic.volume = (1-GetComponent<CanvasGroup>().alpha)*0.2f;
			}else if(Application.loadedLevelName != "intro" && Application.loadedLevelName != "intro2"){
				menuMusic.volume = (1-GetComponent<CanvasGroup>().alpha)*0.7f;
			}
		}

		if(Application.loadedLevelName == "settings"){
			GameObject.Find("Canvas").GetComponent<AudioSource>().volume = (1-GetComponent<CanvasGroup>().alpha);
		}
	}

	private void Update(){
		if(menuMusic != null){
			if(SaveData.Mute){
				menuMusic.volume = 0;
			}else if(Application.loadedLevelName == "gameplay"){
				// The volume here uses the fade amount stored on the previous frame, since
				// currentFadeAmount is refreshed only after this step.
				menuMusic.volume = (1-currentFadeAmount)*0.2f;
			}else if(Application.loadedLevelName != "intro" && Application.loadedLevelName != "intro2"){
				menuMusic.volume = (1-currentFadeAmount)*0.7f;
			}
		}

		currentFadeAmount = GetComponent<CanvasGroup>().alpha;

		if(fadingIn && !fadingOut){
			GetComponent<CanvasGroup>().alpha -= speed;

			if(GetComponent<CanvasGroup>().alpha < 0f){
				GetComponent<CanvasGroup>().alpha = 0f;
				fadingIn = false;
			}
		}else if(fadingOut && !fadingIn){
			
			try{
				transform.GetComponentInChildren<Text>().enabled = true;
			}catch{}

			GetComponent<CanvasGroup>().alpha += speed;

			if(GetComponent<CanvasGroup>().alpha > 1f){
				GetComponent<CanvasGroup>().alpha = 1f;
				// The fading flags are static, so the fade-in set here carries over into the scene
				// being loaded.
				FadeIn();
				Application.LoadLevel(nextScreen);

				menuMusic = GameObject.Find("mainCamera").GetComponent<AudioSource>();
			}
		}

		if(GetComponent<CanvasGroup>().alpha == 0){
			// A sorting order of -1 keeps a transparent fader behind other canvases, while 9999
			// puts a visible one above them.
			GetComponent<Canvas>().sortingOrder = -1;
		}else{
			GetComponent<Canvas>().sortingOrder = 9999;
		}
	}

	public static void FadeIn(){
		fadingIn = true;
		fadingOut = false;
	}

	public static void FadeOut(string screen){
		fadingIn = false;
		fadingOut = true;

		nextScreen = screen;
	}
}
