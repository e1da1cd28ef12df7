/*
 * Pauses and resumes gameplay from the P key or the pause UI. Pausing hides the Default camera
 * layer, swaps the HUD controls for the pause menu and records the start time. Resuming adds the
 * paused time to the gameplay timers listed in Resume, so cooldowns, powerups and spawns carry on
 * where they stopped instead of firing at once. The static flags gamePaused and aboutToExit are
 * shared with other scripts; ShowRedGlow reads aboutToExit.
 */
using UnityEngine;

public class Paused : MonoBehaviour 
{
	/// <summary>
	/// Set by the first Exit click; Pause, Resume and Toggle_Mute all clear it.
	/// </summary>
	public static bool aboutToExit = false;
	public static bool gamePaused = false;
	
	public GameObject grenadeButton;
	public GameObject pauseButton;
	public GameObject pauseMenu;
	public GameObject leftJoystick, rightJoystick;
	
	/// <summary>
	/// Time.time when the pause began; Resume subtracts it to get the paused duration.
	/// </summary>
	float pauseStart;



	void Play_Click_Sound()
	{
		try
		{
			GameObject.Find("HUD").GetComponent<AudioSource>().pitch = Random.Range(0.95f, 1.05f);
			GameObject.Find("HUD").GetComponent<AudioSource>().volume = Random.Range(0.9f,1f);
			GameObject.Find("HUD").GetComponent<AudioSource>().Play();
		}
		catch
		{
			print("ERROR: Paused.cs - Play_Click_Sound");
		}
	}



	void Update ()
	{
		try
		{
			if(Input.GetKeyDown("p"))
				TogglePause();
			
			// While paused, M goes through Toggle_Mute so the mute and unmute button art also
			// updates; during play it only flips the setting.
			if(Input.GetKeyDown("m"))
			{
				if(gamePaused)
					Toggle_Mute();
				else
					SaveData.Mute = !SaveData.Mute;
			}
		}
		catch(System.Exception e)
		{
			print("ERROR: Paused.cs - Update() - " + e.ToString());
		}
	}



	/// <summary>
	/// Exit takes two clicks in a row: the first arms aboutToExit, and the second sets player
	/// health to 0 and resumes play.
	/// </summary>
	void Clicked_Exit()
	{
		Play_Click_Sound();

		if(!aboutToExit)
			aboutToExit = true;
		else if(aboutToExit)
		{
			PlayerHealth.health = 0;
			Resume();
		}
	}

	void TogglePause()
	{
		// Pausing and resuming are ignored once health reaches 0.
		if(PlayerHealth.health > 0)
		{
			if(gamePaused)
				Resume();
			else
				Pause();
		}
	}


	void Pause()
	{
		aboutToExit = false;
		Play_Click_Sound();

		try
		{
			gamePaused = true;
			LayerCullingHide("Default");
			
			pauseStart = Time.time;
			
			pauseButton.SetActive(false);
			if(Application.isMobilePlatform)
				grenadeButton.SetActive(false);
			
			if(Application.isMobilePlatform)
			{
				leftJoystick.SetActive(false);
				rightJoystick.SetActive(false);
			}
			
			pauseMenu.SetActive(true);
			
			// SetAsLastSibling draws that button above its sibling, showing the one that matches
			// the current mute state.
			if(SaveData.Mute)
				GameObject.Find("UnmuteButton_BG").transform.SetAsLastSibling();
			else
				GameObject.Find("MuteButton_BG").transform.SetAsLastSibling();
		}
		catch(System.Exception e)
		{
			print(e);
		}
	}
	
	void Resume()
	{
		aboutToExit = false;
		Play_Click_Sound();
		
		try
		{
			gamePaused = false;
			LayerCullingShow("Default");
			
			// Paused at 12.0 s and resumed at 20.5 s gives 8.5, so a shot last fired at 11.8 s now
			// counts as fired at 20.3 s.
			float pauseDuration = Time.time - pauseStart;
			Inventory.powerupStart += pauseDuration;
			Shooting.timeOfLastShot_1 += pauseDuration;
			Shooting.timeOfLastShot_2 += pauseDuration;		
			SpawnEnemies.timeOfLastSpawn += pauseDuration;
			
			foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
			{
				// Only these enemy names have timers that get shifted; other enemies are left as
				// they are.
				if(enemy.name == "Enemy_UFO(Clone)" || enemy.name == "Enemy_Arms_Gunslinger")
					enemy.GetComponent<ShootAtPlayer>().timeOfLastShot += pauseDuration;
				else if(enemy.name == "Enemy_Bug(Clone)")
					enemy.GetComponent<EnemyMovements>().timeOfLastJump += pauseDuration;
			}

			
			pauseButton.SetActive(true);
			// The grenade button comes back only if grenades remain, and the joysticks only under
			// the joystick control scheme.
			if(Application.isMobilePlatform && SaveData.Grenades > 0)
				grenadeButton.SetActive(true);
			
			if(Application.isMobilePlatform && SaveData.Controls == ControlScheme.joysticks)
			{
				leftJoystick.SetActive(true);
				rightJoystick.SetActive(true);
			}
			
			pauseMenu.SetActive(false);
		}
		catch(System.Exception e)
		{
			print(e);
		}
	}
	
	void Toggle_Mute()
	{
		aboutToExit = false;
		Play_Click_Sound();
		
		// The button brought forward matches the state about to be set, because SaveData.Mute
		// flips after this.
		if(SaveData.Mute)
			GameObject.Find("MuteButton_BG").transform.SetAsLastSibling();
		else
			GameObject.Find("UnmuteButton_BG").transform.SetAsLastSibling();
		
		SaveData.Mute = !SaveData.Mute;
	}
	





	void LayerCullingShow(int layerMask)
	{
		GameObject.Find("mainCamera").GetComponent<Camera>().cullingMask |= layerMask;
	}
	
	void LayerCullingShow(string layer)
	{
		// Turns a layer name into a one-bit mask, e.g. layer 0 gives 1; Show ORs that bit into the
		// camera's culling mask and Hide clears it.
		LayerCullingShow(1 << LayerMask.NameToLayer(layer));
	}
	
	void LayerCullingHide(int layerMask)
	{
		GameObject.Find("mainCamera").GetComponent<Camera>().cullingMask &= ~layerMask;
	}
	
	void LayerCullingHide(string layer)
	{
		LayerCullingHide(1 << LayerMask.NameToLayer(layer));
	}
}
