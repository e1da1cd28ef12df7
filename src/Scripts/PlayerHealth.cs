/*
 * Tracks the player's hit points in a static counter that any script can lower through takeDamage,
 * and each unpaused frame turns that value into a shrinking bar on the first child and a red
 * overlay that pulses once health is at or below a quarter. When health reaches zero, Die runs a
 * one-time game-over sequence. It switches HUDs, fills the results text, zeroes enemies, saves,
 * removes and disables the player, then plays a sound, reports scores and may show an ad. Each
 * step has its own try block, so one failed lookup does not stop the steps after it.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
	/// <summary>
	/// Set in Die when the reached planet level beats the saved best; static, so it outlasts this
	/// component, and only Start clears it.
	/// </summary>
	public static bool hiscore;

	public GameObject tombstone;

	public int maxHealth;
	public float pulseSpeed;
	public float pulsePower;

	private UnityEngine.UI.Image redBlood;
	private float sineStep;

	public static int health = 1000;

	public AudioClip deathSound;

	void Start()
	{
		redBlood = GameObject.Find("RedBlood").GetComponent<UnityEngine.UI.Image>();
		// Statics keep their values across scene reloads, so health and hiscore are reset here for
		// a new run, replacing the initial 1000 with maxHealth.
		health = maxHealth;
		dead = false;
		hiscore = false;
	}


	void Update()
	{
		if (!Paused.gamePaused && !dead)
		{
			Run_Update();
		}
	}


	private void Run_Update()
	{
		try
		{
			// Example with maxHealth 100 and health 20: percent is 0.2, the bar's x scale becomes
			// 0.18, and alpha starts at 0.5 - 0.4 = 0.1 before the pulse. Health can fall below
			// zero, so the 0.02 floor keeps the scale at 0 rather than negative.
			float healthPercent = (float)health / maxHealth;

			healthPercent = Mathf.Max(healthPercent, 0.02f);
			transform.GetChild(0).localScale = new Vector3(healthPercent - 0.02f, transform.GetChild(0).localScale.y, transform.GetChild(0).localScale.z);

			float alpha = 0.0f;
			if (healthPercent <= 0.25f)
			{
				alpha = 0.5f - (healthPercent / 0.5f);
				// sineStep grows by pulseSpeed each frame rather than by elapsed time, and the
				// pulse adds up to plus or minus pulsePower before the 0.5 cap.
				sineStep += pulseSpeed;
				float sine = Mathf.Sin(sineStep) * pulsePower;
				alpha += sine;
				if (alpha > 0.5f)
					alpha = 0.5f;
			}
			redBlood.color = new Color(1.0f, 1.0f, 1.0f, alpha);


			// The dead flag makes Die run only once, even while health stays at or below zero.
			if (health <= 0 && !dead)
			{
				Die();
			}
		}
		catch (System.Exception e)
		{
			print("ERROR: PlayerHealth.cs - Run_Update() - " + e.ToString());
		}
	}

	/// <summary>
	/// Lowers the shared static health, ignoring the whole hit while the active powerup is
	/// "Shield"; death itself is handled by the next unpaused Run_Update that sees health at or
	/// below zero.
	/// </summary>
	public static void takeDamage(int damage)
	{
		try
		{
			if (Inventory.activePowerup != "Shield")
				health -= damage;
		}
		catch (System.Exception e)
		{
			print("ERROR: PlayerHealth.cs - takeDamage() - " + e.ToString());
		}
	}


	bool dead = false;
	void Die()
	{
		try
		{
			try
			{
				// Zooms and lowers the camera for the game-over view.
				CameraFOV.transitionTo = 40f;
				GameObject.Find("Main_Camera_Wobble").GetComponent<CameraShake>().offsetY = -1f;
			}
			catch (System.Exception e)
			{
				print(e.ToString());
			}

			try
			{
				dead = true;
				health = 0;

				GlobalVariables.regular_HUD.SetActive(false);
				GlobalVariables.gameover_HUD.SetActive(true);
				// MoneyAddup's target is set to the saved SpaceOre value before TurnOnCounting
				// starts the counter.
				MoneyAddup.transitionTo = SaveData.SpaceOre;

				GameObject.Find("GameOver_SpaceOre").GetComponent<MoneyAddup>().SendMessage("TurnOnCounting");

				Inventory.activePowerup = "";
			}
			catch (System.Exception e)
			{
				print(e.ToString());
			}

			try
			{
				Instantiate(tombstone, Movement.location, Quaternion.Euler(Vector3.zero));
			}
			catch (System.Exception e)
			{
				print(e.ToString());
			}

			try
			{
				// Zeroes the health of every child under "Enemies".
				for (int i = 0; i < GameObject.Find("Enemies").transform.childCount; i++)
				{
					GameObject.Find("Enemies").transform.GetChild(i).GetComponent<EnemyHealth>().health = 0;
				}
				// Example: reaching planet level 7 with a saved best of 5 stores 7 and sets
				// hiscore, which adds the banner and enables WobblePlay; a tie at 5 changes
				// nothing.
				if (SpawnEnemies.planetLevel > SaveData.HighestLevelReached)
				{
					SaveData.HighestLevelReached = SpawnEnemies.planetLevel;
					hiscore = true;
				}

				if (hiscore)
				{
					GameObject.Find("GameOver_NewHighscore").GetComponent<UnityEngine.UI.Text>().text = "NEW HIGH SCORE!";
					GameObject.Find("GameOver_Level").GetComponent<WobblePlay>().enabled = true;
				}

				GameObject.Find("GameOver_Level").GetComponent<UnityEngine.UI.Text>().text = SpawnEnemies.planetLevel.ToString();
				GameObject.Find("GameOver_Hiscore").GetComponent<UnityEngine.UI.Text>().text = SaveData.HighestLevelReached.ToString();
			}
			catch (System.Exception e)
			{
				print(e.ToString());
			}

			//save progress
			try
			{
				SaveData.TotalDeaths++;
				SaveData.Save();
			}
			catch (System.Exception e)
			{
				print(e.ToString());
			}

			//destroy player
			try
			{
				Destroy(GameObject.Find("Character").transform.GetChild(0).gameObject);
			}
			catch (System.Exception e)
			{
				print("ERROR: Destroy player - PlayerHealth.cs - Die() - " + e.ToString());
				GameObject.Find("Character").transform.position = new Vector3(0f, 100f, -15f); //fly player off into the distance
			}


			//turn off scripts
			try
			{
				GameObject.Find("Character").GetComponent<Movement>().enabled = false;
				GameObject.Find("Character").GetComponent<ThrowGrenade>().enabled = false;
				GameObject.Find("Character").GetComponent<TakeDamage>().enabled = false;
			}
			catch (System.Exception e)
			{
				print(e.ToString());
			}

			// Play death sound at 10% volume
			try
			{
				GameObject.Find("mainCamera").GetComponent<AudioSource>().clip = deathSound;
				GameObject.Find("mainCamera").GetComponent<AudioSource>().loop = false;
				GameObject.Find("mainCamera").GetComponent<AudioSource>().volume = 0.1f;
				GameObject.Find("mainCamera").GetComponent<AudioSource>().Play();
			}
			catch (System.Exception e)
			{
				print(e.ToString());
			}

			//report leaderboard scores to GameCenter
			try
			{
				// Scores go out only on mobile with a signed-in social user; the three reports are
				// independent and each callback only prints the outcome.
				if (Social.localUser.authenticated && Application.isMobilePlatform)
				{
					//space ore
					Social.ReportScore(SaveData.TotalSpaceOre, "leaderboard_spaceore", (bool result) =>
					{
						if (result)
						{
							print("Submitted score to leaderboard: Total Space Ore: " + SaveData.TotalSpaceOre);
						}
						else
						{
							print("Failed score submission: Total Space Ore");
						}
					});

					//level
					Social.ReportScore(SaveData.HighestLevelReached, "leaderboard_level", (bool result) =>
					{
						if (result)
						{
							print("Submitted score to leaderboard: Highest Level Reached: " + SaveData.HighestLevelReached);
						}
						else
						{
							print("Failed score submission: Highest Level Reached");
						}
					});

					//boss kills
					Social.ReportScore(SaveData.BossKills, "leaderboard_bosskills", (bool result) =>
					{
						if (result)
						{
							print("Submitted score to leaderboard: Total Bosses Killed: " + SaveData.BossKills);
						}
						else
						{
							print("Failed score submission: Total Bosses Killed");
						}
					});

				}
			}
			catch (System.Exception e)
			{
				print("ERROR: Gamecenter - PlayerHealth.cs - Die() - " + e.ToString());
			}

			// Incremented on every death before the ad check, so the check's gamesSinceLastAd > 1
			// needs at least two deaths since the last ad.
			GlobalVariables.gamesSinceLastAd += 1;

			//show ad at most once a minute
			try
			{
				// An ad needs ads enabled in SaveData, over 60 seconds since lastAd, isFirstGame
				// false, and an initialized, supported ad service. Example: lastAd 100 and death
				// at 150 gives 50 seconds, so no ad. Everyplay metadata and recording stop come
				// first, and errors there are ignored.
				if (SaveData.Ads && Time.time - GlobalVariables.lastAd > 60f && !GlobalVariables.isFirstGame && UnityEngine.Advertisements.Advertisement.isInitialized && UnityEngine.Advertisements.Advertisement.isSupported && GlobalVariables.gamesSinceLastAd > 1)
				{
					try
					{
						Everyplay.SetMetadata("level", SpawnEnemies.planetLevel);
						Everyplay.SetMetadata("kills", Inventory.killsThisRound);
						print("Everyplay metadata - Reached level: " + SpawnEnemies.planetLevel + ", Kills this round: " + Inventory.killsThisRound);
						if (Everyplay.IsRecording())
							Everyplay.StopRecording();
						print("Finished Everyplay recording. [PlayerHealth.cs - Die()]");
					}
					catch
					{
					}

					UnityEngine.Advertisements.Advertisement.Show();

					GlobalVariables.lastAd = Time.time;
					GlobalVariables.gamesSinceLastAd = 0;
				}
				// Cleared after the check, so a death that finds isFirstGame true never shows an
				// ad.
				GlobalVariables.isFirstGame = false;
			}
			catch (System.Exception err)
			{
				print("ERROR: Unity Ads - PlayerHealth.cs - Die() - " + err.ToString());
			}

			//decrement RateOurApp counter
			if (SaveData.showRatePopup)
				RateOurApp.gamesUntilNextPopup -= 1;
		}
		catch (System.Exception e)
		{
			print("ERROR: PlayerHealth.cs - Die() - " + e.ToString() + " - " + e.HelpLink);
		}
	}
}
