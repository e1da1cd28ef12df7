/*
 * Plays each job of the game end to end on top of the Game base class. Every test gets a new empty
 * save folder, drives the scenes through Program.Run with text commands (wait, load, send, press,
 * hold, mouse, fire, touch, lift, axis) and then checks the scene name, static game state, UI
 * texts, console output and the saved file. The tests share statics and the redirected console, so
 * they depend on Game's constructor resetting them and on the assembly setting that turns off
 * parallel runs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One short test for each job of shared/JOBS.md, played as the example plays it.
public class JobTests : Game
{
	/// <summary>
	/// After one wait the intro has already printed its start line and written a default save with
	/// the Pistol in slot 1. The scene is still intro after 110 more waits and is mainMenu2 after
	/// 20 more, so the fade to the menu completes between those two checks.
	/// </summary>
	[Fact]
	public void Launch_writes_the_default_save_and_fades_to_the_main_menu()
	{
		Start();
		Play("wait 1");
		Assert.Contains("Started app.", Printed);
		Assert.Contains("<slot1name>Pistol</slot1name>", SaveFile);
		Play("wait 110");
		Assert.Equal("intro", Scene);
		Play("wait 20");
		Assert.Equal("mainMenu2", Scene);
	}

	/// <summary>
	/// The values are saved and then zeroed in memory. Host.Reset and a second Start then reload
	/// from the same saveFolder, so 321 and SMG can only come back from the file.
	/// </summary>
	[Fact]
	public void Progress_saved_in_one_run_is_loaded_by_the_next()
	{
		Start();
		Play("wait 1");
		SaveData.SpaceOre = 321;
		SaveData.Slot2Name = "SMG";
		SaveData.Save();
		SaveData.SpaceOre = 0;
		Host.Reset();
		Start();
		Play("wait 1");
		Assert.Equal(321, SaveData.SpaceOre);
		Assert.Equal("SMG", SaveData.Slot2Name);
	}

	/// <summary>
	/// DropdownPanel exists only after Clicked_Dropdown. The next four buttons each leave a trace:
	/// the fullscreen flag flips, and the others print an OpenURL line, the Social leaderboard line
	/// and an Everyplay line. A fresh save shows Level 0. Setting Mute takes effect on the next
	/// frame.
	/// </summary>
	[Fact]
	public void Main_menu_buttons_reach_their_handlers()
	{
		Start(scene: "mainMenu2");
		Play("wait 1");
		var panel = Find("DropdownPanel");
		Assert.Null(panel);
		Play("send MenuButtons Clicked_Dropdown");
		Assert.NotNull(Find("DropdownPanel"));
		bool fullScreen = Screen.fullScreen;
		Play("send MenuButtons Clicked_Fullscreen", "send MenuButtons Clicked_CynerelSoftware", "send MenuButtons Clicked_Gamecenter", "send MenuButtons Clicked_Everyplay");
		Assert.NotEqual(fullScreen, Screen.fullScreen);
		Assert.Contains("OpenURL: http://studio-homepage.example/", Printed);
		Assert.Contains("Game Center", Printed);
		Assert.Contains("Everyplay: show", Printed);
		Assert.Contains("Level 0", TextOf("HighScore"));
		SaveData.Mute = true;
		Play("wait 1");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0.02f, Find("BottomBar").GetComponent<RectTransform>().anchorMin.y);
		Play("send MenuButtons Clicked_Loadout", "wait 10");
		Assert.Equal("loadout3", Scene);
	}

	/// <summary>
	/// The Game constructor sets gamesUntilNextPopup to 0, so the popup appears on reaching the
	/// menu and is parented under Canvas. Clicked_Never removes it and writes allowPopup false to
	/// the save.
	/// </summary>
	[Fact]
	public void Rate_popup_shows_and_never_is_saved()
	{
		Start();
		Play("wait 140");
		var popup = Find("Rate_Popup(Clone)");
		Assert.Equal(Find("Canvas").transform, popup.transform.parent);
		Play("send RateHolder Clicked_Never");
		Assert.Null(Find("Rate_Popup(Clone)"));
		Assert.Contains("<allowPopup>false</allowPopup>", SaveFile);
	}

	/// <summary>
	/// The defaults are screen shake on and mute off. toggle flips the Toggle component, and
	/// Toggle_Mute then reads it into SaveData and the file. toggle and text on Canvas, which has
	/// neither component, print an error line instead of stopping the run.
	/// </summary>
	[Fact]
	public void Settings_show_and_save_the_toggles()
	{
		Start();
		Play("wait 140", "send MenuButtons Clicked_Settings", "wait 10");
		Assert.Equal("settings", Scene);
		Assert.True(Find("Screen Shake").GetComponent<Toggle>().isOn);
		Assert.False(Find("Mute").GetComponent<Toggle>().isOn);
		Play("toggle Mute", "send Canvas Toggle_Mute", "toggle Canvas", "text Canvas");
		Assert.True(SaveData.Mute);
		Assert.Contains("Canvas has no Toggle", Printed);
		Assert.Contains("Canvas has no Text", Printed);
		Assert.Contains("<mute>true</mute>", SaveFile);
		Play("send Canvas Clicked_Return", "wait 10");
		Assert.Equal("mainMenu2", Scene);
	}

	/// <summary>
	/// Each of the three credit buttons prints an OpenURL line, and Clicked_Return goes back to
	/// mainMenu2.
	/// </summary>
	[Fact]
	public void Credits_open_their_links_and_return()
	{
		Start();
		Play("wait 140", "send MenuButtons Clicked_Info", "wait 10");
		Assert.Equal("credits", Scene);
		Play("send Credits Clicked_Twitter", "send Credits Clicked_Instagram", "send Credits Clicked_Rate");
		Assert.Contains("OpenURL: https://twitter.com/examplestudio", Printed);
		Assert.Contains("OpenURL: https://instagram.com/examplestudio", Printed);
		Assert.Contains("OpenURL: itms-apps://itunes.apple.com/app/idYOUR_APP_ID", Printed);
		Play("send Credits Clicked_Return", "wait 10");
		Assert.Equal("mainMenu2", Scene);
	}

	/// <summary>
	/// Neither store button changes the ore, which stays at 0 in a fresh save. The store's return
	/// button leads to loadout3.
	/// </summary>
	[Fact]
	public void Space_ore_store_buys_nothing_and_returns_to_the_loadout()
	{
		Start();
		Play("wait 2", "load spaceOre", "send Store Clicked_1000", "send Store Clicked_RemoveAds");
		Assert.Equal(0, SaveData.SpaceOre);
		Play("send Store Clicked_Return", "wait 10");
		Assert.Equal("loadout3", Scene);
	}

	/// <summary>
	/// The press i step of the round leaves 1000 ore. The SMG costs 300, so confirming leaves 700.
	/// The SMG goes into the open slot 1 and the Pistol moves to slot 2. The card is tinted, shows
	/// Level 1, is saved, and the SMG is the weapon held in the next round.
	/// </summary>
	[Fact]
	public void Loadout_buys_a_weapon_with_ore_from_a_round_and_equips_it()
	{
		StartRound();
		Play("press i", "load loadout3", "wait 2");
		Assert.Equal("$1,000", TextOf("Ore"));
		Assert.Equal("300", Find("SMG1").transform.GetChild(1).GetComponent<Text>().text);
		Play("send Loadout Clicked_Weapon \"SMG1\"");
		Assert.Equal("SMG", Find("Confirm_Purchase").transform.GetChild(0).GetChild(0).GetChild(2).GetComponent<Text>().text);
		Play("send Loadout Alert_Confirm_Purchase");
		Assert.Null(Find("Box"));
		Assert.Equal(700, SaveData.SpaceOre);
		Assert.Equal(("SMG", "Pistol"), (SaveData.Slot1Name, SaveData.Slot2Name));
		Assert.Equal(new Color(0, 0.9f, 0.9f, 0.9f), Find("SMG1").GetComponent<Image>().color);
		Assert.Equal("Level 1", Find("SMG1").transform.GetChild(4).GetComponent<Text>().text);
		Assert.Contains("<slot1name>SMG</slot1name>", SaveFile);
		Play("send Loadout Clicked_Play", "wait 10");
		Assert.Equal("gameplay", Scene);
		Assert.Equal("SMG", Shooting.weapon.name);
	}

	/// <summary>
	/// NoSpawns leaves only the enemy this test adds. Holding d for 30 moves the player to about x
	/// = 3, and the camera wobble follows. Aiming left flips the character's scale. Aiming right at
	/// a Basic enemy at x = 6 and firing for 2 must lower its health of 100 and show a damage
	/// number, a hitmarker, a smaller ammo bar and a field of view other than 60.
	/// </summary>
	[Fact]
	public void Play_moves_jumps_aims_and_shoots_an_enemy()
	{
		StartRound();
		var spawner = NoSpawns();
		Assert.Equal("Pistol", TextOf("Weapon"));
		Play("hold d 30");
		Assert.Equal(3, Movement.location.x, 1);
		Assert.True(Find("Main_Camera_Wobble").transform.position.x > 0.5f);
		Play("press space", "wait 5");
		Assert.True(Movement.location.y > -1);
		Play("wait 60", "mouse 0 360", "wait 1");
		Assert.True(Find("Character").transform.localScale.x < 0);
		var enemy = Enemy(spawner.Basic, 6);
		Play("mouse 1280 360", "fire 2");
		Assert.True(enemy.GetComponent<EnemyHealth>().health < 100);
		Assert.StartsWith("-", Find("Text_HUD").transform.GetChild(0).GetComponent<Text>().text);
		Assert.NotNull(Find("Hitmarker(Clone)"));
		Assert.True(Find("AmmoBar").transform.localScale.x < 1);
		Assert.NotEqual(60, Find("mainCamera").GetComponent<Camera>().fieldOfView);
	}

	/// <summary>
	/// A Giant at x = 40 with movement off is far from the throw. After 40 waits it is moved onto
	/// the grenade, so the blast within the next 10 waits must hit it. Health below its 400, a
	/// damage text and an Explosion clone show the hit.
	/// </summary>
	[Fact]
	public void Grenade_thrown_with_e_explodes_and_damages_by_distance()
	{
		StartRound();
		var spawner = NoSpawns();
		SaveData.Grenades = 1;
		var enemy = Enemy(spawner.Giant, 40);
		enemy.GetComponent<EnemyMovements>().enabled = false;
		Play("press e", "press e");
		Assert.Equal(0, SaveData.Grenades);
		Play("wait 40");
		enemy.transform.position = Find("Grenade(Clone)").transform.position;
		Play("wait 10");
		Assert.Null(Find("Grenade(Clone)"));
		Assert.True(enemy.GetComponent<EnemyHealth>().health < 400);
		Assert.StartsWith("-", Find("Text_HUD").transform.GetChild(0).GetComponent<Text>().text);
		Assert.NotNull(Find("Explosion(Clone)"));
	}

	/// <summary>
	/// The first spawn lands 7.9 to 12 away. With spawning stopped, 600 waits let that enemy close
	/// in and hurt the player. Setting its health to 0 removes it and counts one kill. The 120
	/// waits give the dropped ore time to be picked up, reaching 2. A Bug placed on the player then
	/// does damage within one frame.
	/// </summary>
	[Fact]
	public void Enemies_spawn_walk_in_hurt_and_die_dropping_ore()
	{
		StartRound();
		Play("wait 1");
		var enemy = Find("Enemies").transform.GetChild(0).gameObject;
		float distance = Mathf.Abs(enemy.transform.position.x - Movement.location.x);
		Assert.InRange(distance, 7.9f, 12);
		Find("mainCamera").GetComponent<SpawnEnemies>().mostAliensAllowedAtOnce = 0;
		Play("wait 600");
		Assert.True(Mathf.Abs(enemy.transform.position.x - Movement.location.x) < distance);
		Assert.True(PlayerHealth.health < 1000);
		enemy.GetComponent<EnemyHealth>().health = 0;
		Play("wait 10");
		Assert.Equal(0, Find("Enemies").transform.childCount);
		Assert.Equal(1, Inventory.killsThisRound);
		Play("wait 120");
		Assert.Equal(2, SaveData.SpaceOre);
		int health = PlayerHealth.health;
		Enemy(Find("mainCamera").GetComponent<SpawnEnemies>().Bug, Movement.location.x);
		Play("wait 1");
		Assert.True(PlayerHealth.health < health);
	}

	/// <summary>
	/// Starting from 500 health, one spaceOre1 drop at the player's spot adds 1 ore, 5 health and
	/// updates the Moneys text.
	/// </summary>
	[Fact]
	public void Ore_pickup_adds_ore_and_health()
	{
		StartRound();
		NoSpawns();
		PlayerHealth.health = 500;
		Drop(GlobalVariables.spaceOre1, 0);
		Play("wait 3");
		Assert.Equal(1, SaveData.SpaceOre);
		Assert.Equal(505, PlayerHealth.health);
		Assert.Equal("1", TextOf("Moneys"));
	}

	/// <summary>
	/// With no delay between spawns, 16 waits fill the cap of 15 enemies. An explosion of radius
	/// 100 and damage 100000 kills them all, which ends level 1. The alert, HUD level and saved
	/// highestLevel show 2, and press u skips one more level.
	/// </summary>
	[Fact]
	public void Level_ends_when_every_spawned_enemy_is_dead()
	{
		StartRound();
		var spawner = Find("mainCamera").GetComponent<SpawnEnemies>();
		spawner.secondsBetweenSpawn = 0;
		spawner.mostAliensAllowedAtOnce = 15;
		Play("wait 16");
		Assert.Equal(15, Find("Enemies").transform.childCount);
		Explode.Explosion(new Vector3(Movement.location.x, -1, -3), 100, 100000);
		Play("wait 2");
		Assert.Equal(2, SpawnEnemies.planetLevel);
		Assert.Equal("LEVEL 2", TextOf("Alert"));
		Assert.Equal("Level 2", TextOf("Level"));
		Assert.Contains("<highestLevel>2</highestLevel>", SaveFile);
		Play("press u");
		Assert.Equal(3, SpawnEnemies.planetLevel);
	}

	/// <summary>
	/// Holding d for 10 while paused must leave x unchanged. The m key still mutes during the
	/// pause. Clicked_Exit twice unpauses and ends the round with the GameOver_HUD.
	/// </summary>
	[Fact]
	public void Pause_stops_the_round_and_exit_twice_ends_it()
	{
		StartRound();
		NoSpawns();
		Play("press p");
		Assert.True(Paused.gamePaused);
		Assert.NotNull(Find("PauseMenu"));
		float x = Movement.location.x;
		Play("hold d 10");
		Assert.Equal(x, Movement.location.x);
		Play("press m");
		Assert.True(SaveData.Mute);
		Play("send HUD Clicked_Exit", "send HUD Clicked_Exit");
		Assert.False(Paused.gamePaused);
		Play("wait 2");
		Assert.NotNull(Find("GameOver_HUD"));
	}

	/// <summary>
	/// After the press i ore, health 0 swaps the HUDs for game over, places a tombstone, turns off
	/// Movement and saves one death. After 120 waits the ore counter has reached 1,000. The game
	/// over buttons print their lines, and Loadout leads to loadout3.
	/// </summary>
	[Fact]
	public void Death_shows_game_over_counts_ore_saves_and_replays()
	{
		StartRound();
		NoSpawns();
		Play("press i");
		PlayerHealth.health = 0;
		Play("wait 2");
		Assert.Null(Find("Regular_HUD"));
		Assert.Equal("1", TextOf("GameOver_Level"));
		Assert.NotNull(Find("Tombstone(Clone)"));
		Assert.False(Find("Character").GetComponent<Movement>().enabled);
		Assert.Contains("<totalDeaths>1</totalDeaths>", SaveFile);
		Play("wait 120");
		Assert.Equal("1,000", TextOf("GameOver_SpaceOre"));
		Play("send GameOver_Buttons Gamecenter_Clicked", "send GameOver_Buttons Everyplay_Clicked");
		Assert.Contains("Game Center", Printed);
		Assert.Contains("Everyplay: play last recording", Printed);
		Play("send GameOver_Buttons Loadout", "wait 10");
		Assert.Equal("loadout3", Scene);
	}

	/// <summary>
	/// The phone round starts recording. ThrowGrenade appears only one frame after grenades become
	/// nonzero. Finger 0 dragged 100 pixels right on the left stick moves the player. Finger 1
	/// dragged right on the right stick fires at the enemy at 6. Moving finger 1 to 100 pixels
	/// above its start reads back as y = 100. Death stops the recording within 40 waits.
	/// </summary>
	[Fact]
	public void Phone_joysticks_move_aim_and_fire()
	{
		StartRound(mobile: true);
		var spawner = NoSpawns();
		Assert.True(Everyplay.IsRecording());
		Assert.Null(Find("ThrowGrenade"));
		SaveData.Grenades = 1;
		Play("wait 1");
		Assert.NotNull(Find("ThrowGrenade"));
		var enemy = Enemy(spawner.Basic, 6);
		Play("touch 0 150 150", "wait 1", "touch 0 250 150", "wait 20");
		Assert.True(Movement.location.x > 1);
		Play("touch 1 1130 150", "wait 1", "touch 1 1230 150", "wait 20");
		Assert.True(enemy.GetComponent<EnemyHealth>().health < 100);
		Play("lift 0", "touch 1 1130 250", "wait 1");
		Assert.Equal(100, Find("Right_Joystick").GetComponent<Joystick>().currentPosition.y, 1);
		PlayerHealth.health = 0;
		Play("wait 40");
		Assert.False(Everyplay.IsRecording());
	}

	/// <summary>
	/// Horizontal at 1 for 10 moves the player about 1 unit. Horizontal2 aims right, button 11
	/// fires and button 14 jumps.
	/// </summary>
	[Fact]
	public void Pad_moves_and_fires()
	{
		StartRound(pad: true);
		var spawner = NoSpawns();
		var enemy = Enemy(spawner.Basic, 6);
		Play("axis Horizontal 1", "wait 10", "axis Horizontal 0");
		Assert.Equal(1, Movement.location.x, 1);
		Play("axis Horizontal2 1", "hold \"joystick button 11\" 2");
		Assert.True(enemy.GetComponent<EnemyHealth>().health < 100);
		Play("press \"joystick button 14\"", "wait 3");
		Assert.True(Movement.location.y > -1);
	}
}
