/*
 * Binds the settings screen to SaveData. Start copies saved values into the toggles and the
 * Controls button, and each toggle handler writes the toggle's new value back and saves at once.
 * Record Replays and the Controls button are set up only on mobile. The Controls button shows the
 * current scheme in two places, the image under its first child and the text of its second child,
 * so Start and Toggle_Controls must set both the same way.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsControl : MonoBehaviour
{
	public Sprite joystick;
	public Sprite tilt;
	
	void Start()
	{
		GameObject.Find("Screen Shake").GetComponent<Toggle>().isOn = SaveData.ScreenShake;
		GameObject.Find("Mute").GetComponent<Toggle>().isOn = SaveData.Mute;
		
		if(Application.isMobilePlatform)
		{
			GameObject.Find("Record Replays").GetComponent<Toggle>().isOn = SaveData.EveryplayRecording;
			
			if(SaveData.Controls == ControlScheme.joysticks)
			{
				GameObject.Find("Controls").transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = joystick;
				GameObject.Find("Controls").transform.GetChild(1).GetComponent<Text>().text = "Joysticks";
			}
			else
			{
				GameObject.Find("Controls").transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = tilt;
				GameObject.Find("Controls").transform.GetChild(1).GetComponent<Text>().text = "Tilt";
			}
		}
	}



	void Play_Click_Sound()
	{
		// Skips the sound during the first 0.1 s after the scene loads, while Start is assigning
		// the toggle values.
		if(!SaveData.Mute && Time.timeSinceLevelLoad > 0.1f)
		{
			GetComponent<AudioSource>().pitch = Random.Range(0.95f, 1.05f);
			GetComponent<AudioSource>().volume = Random.Range(0.5f,0.6f);
			GetComponent<AudioSource>().Play();
		}
	}
	

	void Toggle_ScreenShake()
	{
		Play_Click_Sound();
		
		// Reads the toggle instead of flipping the saved value, so the setting always matches what
		// the toggle shows.
		SaveData.ScreenShake = GameObject.Find("Screen Shake").GetComponent<Toggle>().isOn;
		SaveData.Save();
	}
	void Toggle_Mute()
	{
		Play_Click_Sound();
		
		SaveData.Mute = GameObject.Find("Mute").GetComponent<Toggle>().isOn;
		SaveData.Save();
	}
	void Toggle_Replay()
	{
		Play_Click_Sound();
		
		SaveData.EveryplayRecording = GameObject.Find("Record Replays").GetComponent<Toggle>().isOn;
		SaveData.Save();
	}
	/// <summary>
	/// Switches between the two schemes: joysticks becomes tilt, anything else becomes joysticks,
	/// and the icon and label are updated to match.
	/// </summary>
	void Toggle_Controls()
	{
		Play_Click_Sound();
		
		if(SaveData.Controls == ControlScheme.joysticks)
		{
			SaveData.Controls = ControlScheme.tilt;
			
			GameObject.Find("Controls").transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = tilt;
			GameObject.Find("Controls").transform.GetChild(1).GetComponent<Text>().text = "Tilt";
		}
		else
		{
			SaveData.Controls = ControlScheme.joysticks;
			
			GameObject.Find("Controls").transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = joystick;
			GameObject.Find("Controls").transform.GetChild(1).GetComponent<Text>().text = "Joysticks";
		}
		
		SaveData.Save();
	}
	




	void Clicked_Return()
	{
		Play_Click_Sound();

		if(Application.isMobilePlatform)
			Fading.FadeOut("mainMenuMobile");
		else
			Fading.FadeOut("mainMenu2");
	}
}
