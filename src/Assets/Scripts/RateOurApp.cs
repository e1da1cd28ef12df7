/*
 * At scene start, shows a rate-the-app popup under Canvas when the static countdown
 * gamesUntilNextPopup is at or below 0 and SaveData.showRatePopup is still set. Rate and Never
 * turn the popup off for good through SaveData; Later sets the countdown to 10.
 */
using UnityEngine;

public class RateOurApp : MonoBehaviour
{
	public GameObject ratePopup;
	public static int gamesUntilNextPopup;

	void Start ()
	{
		if(gamesUntilNextPopup <= 0 && SaveData.showRatePopup)
		{
			print("Showing \"Rate Our App\" pop-up...");
		
			GameObject popup = Instantiate(ratePopup) as GameObject;
			popup.transform.SetParent(GameObject.Find("Canvas").transform, false);
		}
	}



	void Rate_App()
	{	
		// Instantiate adds a "(Clone)" suffix to the copy's name, and this lookup depends on that
		// name.
		Destroy(GameObject.Find("Rate_Popup(Clone)"));
		SaveData.showRatePopup = false;
		SaveData.Save();
		
		Application.OpenURL("https://itunes.apple.com/us/app/space-predator/idYOUR_APP_ID");
	}
	
	void Clicked_Later()
	{
		gamesUntilNextPopup = 10;
		Destroy(GameObject.Find("Rate_Popup(Clone)"));
	}
	
	void Clicked_Never()
	{
		Destroy(GameObject.Find("Rate_Popup(Clone)"));
		SaveData.showRatePopup = false;
		SaveData.Save();
	}
}
