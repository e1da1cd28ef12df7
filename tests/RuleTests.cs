/*
 * Checks the rules and branches behind the jobs, grouped into one class per area: save loading,
 * loadout purchases, round mechanics, enemies, game over, phone and pad. Each test arranges a
 * state by setting statics such as SaveData.SpaceOre, PlayerHealth.health or Ammo2 fields
 * directly, plays a few commands and compares exact values. Many expected numbers are worked
 * totals of costs or damage, such as ore after a purchase or health after an explosion. NoSpawns
 * and disabled EnemyMovements keep the enemies where the test puts them.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class SaveRules : Game
{
	/// <summary>
	/// The first file holds a different version value and the second is cut off mid tag. Either way
	/// loading must fall back to the defaults: 0 ore, Pistol and an empty second slot, only weapon
	/// 0 owned, and upgrade levels 1 and 0 for the first two weapons.
	/// </summary>
	[Theory]
	[InlineData("<SavedData><SpaceOre>500</SpaceOre><version>0.13</version></SavedData>")]
	[InlineData("<SavedData><SpaceOre>500</Spa")]
	public void Another_version_or_a_broken_file_gives_the_defaults(string file)
	{
		// The folder is normally created by the game, so it must exist before the file can be
		// written ahead of Start.
		Directory.CreateDirectory(saveFolder);
		File.WriteAllText(Path.Combine(saveFolder, "saved_data.txt"), file);
		Start();
		Play("wait 1");
		Assert.Equal(0, SaveData.SpaceOre);
		Assert.Equal(("Pistol", ""), (SaveData.Slot1Name, SaveData.Slot2Name));
		Assert.Equal(new[] { true, false }, SaveData.IsWeaponOwned.GetRange(0, 2));
		Assert.Equal(new[] { 1, 0 }, SaveData.WeaponUpgradeLevel.GetRange(0, 2));
	}
}

public class LoadoutRules : Game
{
	/// <summary>
	/// Each alert object's first child is the popup itself, and its activeSelf tells whether the
	/// alert is shown.
	/// </summary>
	GameObject Popup(string alert) => Find(alert).transform.GetChild(0).gameObject;
	/// <summary>
	/// The text parts sit under the popup's first child. Part 3 is the message line that the tests
	/// read.
	/// </summary>
	string PopupText(string alert, int part) => Popup(alert).transform.GetChild(0).GetChild(part).GetComponent<Text>().text;

	void Loadout()
	{
		Start();
		Play("wait 2", "load loadout3", "wait 2");
	}

	/// <summary>
	/// At upgrade level 3 the loadout's pistol must have 30 to 42 damage, a 0.07 cone and 0.225
	/// between shots, and its bar must be scaled to 0.36. The loadout object's damage is then
	/// zeroed. The round still expects 30 and 42 in slot 1, so those values must be set again from
	/// the saved level, not carried over from the edited fields.
	/// </summary>
	[Fact]
	public void Weapon_stats_follow_the_upgrade_level_in_the_loadout_and_the_round()
	{
		StartRound(beforeRound: () =>
		{
			SaveData.WeaponUpgradeLevel[0] = 3;
			Play("send Loadout Switch_1");
			var pistol = ChangeWeapon.staticPistol.GetComponent<GunAttributes>();
			Assert.Equal((30, 42), (pistol.minDamage, pistol.maxDamage));
			Assert.Equal(0.07f, pistol.accuracyCone, 4);
			Assert.Equal(0.225f, pistol.timeBetweenShots, 4);
			Assert.Equal(0.36f, Find("Pistol1").transform.GetChild(7).localScale.x, 4);
			pistol.minDamage = pistol.maxDamage = 0;
		});
		var attributes = Inventory.slot1.GetComponent<GunAttributes>();
		Assert.Equal((30, 42), (attributes.minDamage, attributes.maxDamage));
		Assert.Equal(0.225f, attributes.timeBetweenShots, 4);
	}

	/// <summary>
	/// The asking price of the SMG is 300, so 299 opens Cant_Afford_Weapon naming the SMG instead
	/// of the purchase confirmation. Cancelling closes it and leaves the ore and ownership of
	/// weapon 2 unchanged.
	/// </summary>
	[Fact]
	public void Purchase_is_refused_when_ore_is_short()
	{
		Loadout();
		SaveData.SpaceOre = 299;
		Play("send Loadout Clicked_Weapon \"SMG1\"");
		Assert.True(Popup("Cant_Afford_Weapon").activeSelf);
		Assert.Contains("can't afford to purchase the SMG", PopupText("Cant_Afford_Weapon", 3));
		Assert.False(Popup("Confirm_Purchase").activeSelf);
		Play("send Loadout Alert_Cancel");
		Assert.False(Popup("Cant_Afford_Weapon").activeSelf);
		Assert.Equal(299, SaveData.SpaceOre);
		Assert.False(SaveData.IsWeaponOwned[2]);
	}

	/// <summary>
	/// Clicking the equipped Pistol offers an upgrade. With 49 ore the upgrade to level 2 is
	/// refused. With 1000 ore it goes through, leaving level 2 and 950 ore, so it cost 50, and the
	/// level list is saved. At level 5 the Already_Upgraded alert shows and no ore is taken.
	/// </summary>
	[Fact]
	public void Upgrade_of_the_equipped_weapon_costs_its_price_up_to_level_5()
	{
		Loadout();
		SaveData.SpaceOre = 49;
		Play("send Loadout Clicked_Weapon \"Pistol1\"");
		Assert.True(Popup("Cant_Afford_Upgrade").activeSelf);
		Assert.Contains("to level 2", PopupText("Cant_Afford_Upgrade", 3));
		SaveData.SpaceOre = 1000;
		Play("send Loadout Alert_Cancel", "send Loadout Clicked_Weapon \"Pistol1\"");
		Assert.True(Popup("Confirm_Upgrade").activeSelf);
		Play("send Loadout Alert_Confirm_Upgrade");
		Assert.Equal((2, 950), (SaveData.WeaponUpgradeLevel[0], SaveData.SpaceOre));
		Assert.Contains("<int>2</int>", SaveFile);
		SaveData.WeaponUpgradeLevel[0] = 5;
		Play("send Loadout Clicked_Weapon \"Pistol1\"");
		Assert.True(Popup("Already_Upgraded").activeSelf);
		Assert.False(Popup("Confirm_Upgrade").activeSelf);
		Assert.Equal(950, SaveData.SpaceOre);
	}

	/// <summary>
	/// Switch_2 opens list 2 only. Pistol is already in slot 1, so picking it for slot 2 shows
	/// Already_Equipped. After Buy puts the SMG in slot 1 and moves the Pistol to slot 2, picking
	/// the Pistol for slot 1 offers a swap, and confirming exchanges the slots. Weapon 1, the Laser
	/// Pistol, is then owned, so picking it for slot 1 equips it at once and saves it.
	/// </summary>
	[Fact]
	public void Equipping_in_slot_2_and_swapping_slots()
	{
		Loadout();
		Play("send Loadout Switch_2");
		Assert.Equal(2, Loadout2.openSlot);
		Assert.NotNull(Find("List2"));
		Assert.Null(Find("List1"));
		Play("send Loadout Clicked_Weapon \"Pistol2\"");
		Assert.True(Popup("Already_Equipped").activeSelf);
		Play("send Loadout Alert_Cancel", "send Loadout Switch_1");
		Buy("SMG");
		Play("send Loadout Clicked_Weapon \"Pistol1\"");
		Assert.True(Popup("Already_Equipped_Swap").activeSelf);
		Play("send Loadout Alert_Confirm_Swap");
		Assert.Equal(("Pistol", "SMG"), (SaveData.Slot1Name, SaveData.Slot2Name));
		SaveData.IsWeaponOwned[1] = true;
		Play("send Loadout Clicked_Weapon \"Laser Pistol1\"");
		Assert.Equal("Laser Pistol", SaveData.Slot1Name);
		Assert.Contains("<slot1name>Laser Pistol</slot1name>", SaveFile);
	}

	/// <summary>
	/// Starting from 20 ore, one grenade leaves 5, so it costs 15. The count text and the file
	/// update after a frame. A second try with 5 ore shows Cant_Afford_Grenade and keeps 1 grenade.
	/// </summary>
	[Fact]
	public void Grenade_costs_15_ore_or_shows_why_not()
	{
		Loadout();
		SaveData.SpaceOre = 20;
		Play("send Loadout Clicked_Grenade", "wait 1");
		Assert.Equal((5, 1), (SaveData.SpaceOre, SaveData.Grenades));
		Assert.Equal("1 grenades", TextOf("Grenades_Count"));
		Assert.Contains("<Grenades>1</Grenades>", SaveFile);
		Play("send Loadout Clicked_Grenade");
		Assert.True(Popup("Cant_Afford_Grenade").activeSelf);
		Assert.Equal(1, SaveData.Grenades);
	}

	/// <summary>
	/// Clicked_Add and Alert_Confirm_BuySpaceOre both lead to the store, and the store's Return
	/// leads back to loadout3. The loadout's Return goes to mainMenu2.
	/// </summary>
	[Fact]
	public void Loadout_leads_to_the_store_and_back()
	{
		Loadout();
		Play("send Loadout Clicked_Add", "wait 10");
		Assert.Equal("spaceOre", Scene);
		Play("send Store Clicked_Return", "wait 10", "send Loadout Alert_Confirm_BuySpaceOre", "wait 10");
		Assert.Equal("spaceOre", Scene);
		Play("send Store Clicked_Return", "wait 10", "send Loadout Clicked_Return", "wait 10");
		Assert.Equal("mainMenu2", Scene);
	}

	/// <summary>
	/// The older loadout shows the grenade price of 15. With 400 ore, buying the SMG for slot 2
	/// leaves 100. Its $200 upgrade cannot be paid, so weapon 2 stays at level 1. The pistol
	/// upgrade and a grenade then take 50 and 15, leaving 35.
	/// </summary>
	[Fact]
	public void Older_loadout_buys_upgrades_and_shows_stats()
	{
		Start();
		Play("wait 2", "load loadout", "wait 2");
		Assert.Equal("15", TextOf("Price"));
		Assert.Equal("slot 1\nPistol", Find("Stats1").transform.GetChild(2).GetComponent<Text>().text);
		SaveData.SpaceOre = 400;
		Play("send Buttons Clicked_Weapon \"SMG2\"", "wait 1");
		Assert.Equal(("Pistol", "SMG", 100), (SaveData.Slot1Name, SaveData.Slot2Name, SaveData.SpaceOre));
		Assert.Equal("slot 2\nSMG", Find("Stats2").transform.GetChild(2).GetComponent<Text>().text);
		Assert.Equal("$200", Find("UpgradePrice2").transform.GetChild(0).GetComponent<Text>().text);
		Play("send Buttons Clicked_Upgrade2");
		Assert.Equal(1, SaveData.WeaponUpgradeLevel[2]);
		Play("send Buttons Clicked_Upgrade1", "send Buttons Clicked_Grenade");
		Assert.Equal((2, 35, 1), (SaveData.WeaponUpgradeLevel[0], SaveData.SpaceOre, SaveData.Grenades));
	}
}

public class RoundRules : Game
{
	/// <summary>
	/// One shot empties a clip of 1 and starts the reload. It is still reloading after 30 waits and
	/// done by 62, when the clip holds 12 again.
	/// </summary>
	[Fact]
	public void Empty_clip_reloads_after_reload_speed()
	{
		StartRound();
		NoSpawns();
		Ammo2.currentClip_2 = 1;
		Play("fire 1");
		Assert.True(Shooting.reloading_2);
		Play("wait 30");
		Assert.True(Shooting.reloading_2);
		Play("wait 32");
		Assert.False(Shooting.reloading_2);
		Assert.Equal(12, Ammo2.currentClip_2);
	}

	/// <summary>
	/// Buy runs in the loadout, so the round starts holding the Laser Pistol in slot 1. 50 − 10 +
	/// 0.3 = 40.3 shows that a shot costs 10, with 0.3 refilled during the fire step. That is why 5
	/// is refused and only rises to 5.3. An ore pickup must then add at least 5 energy.
	/// </summary>
	[Fact]
	public void Laser_refuses_to_fire_below_its_energy_per_shot_and_refills()
	{
		StartRound(beforeRound: () => Buy("Laser Pistol"));
		NoSpawns();
		Assert.Equal(("Laser Pistol", 1), (Shooting.weapon.name, Inventory.slot));
		Ammo2.currentEnergy_1 = 5;
		Play("fire 1");
		Assert.Equal(5.3f, Ammo2.currentEnergy_1, 3);
		Ammo2.currentEnergy_1 = 50;
		Play("fire 1");
		Assert.Equal(40.3f, Ammo2.currentEnergy_1, 3);
		Drop(GlobalVariables.spaceOre1, 0);
		Play("wait 2");
		Assert.True(Ammo2.currentEnergy_1 >= 45.3f);
	}

	/// <summary>
	/// q swaps the held slot to the Pistol in slot 2, and the Swap2 marker becomes opaque. Pressing
	/// 2 when slot 2 is already held changes nothing, and 1 returns to the SMG.
	/// </summary>
	[Fact]
	public void Q_1_and_2_swap_the_two_slots()
	{
		StartRound(beforeRound: () => Buy("SMG"));
		Assert.Equal("SMG", Shooting.weapon.name);
		Play("press q", "wait 1");
		Assert.Equal(("Pistol", 2), (Shooting.weapon.name, Inventory.slot));
		Assert.Equal(1, Find("Swap2").GetComponent<Image>().color.a);
		Play("press 2", "wait 1");
		Assert.Equal("Pistol", Shooting.weapon.name);
		Play("press 1", "wait 1");
		Assert.Equal(("SMG", 1), (Shooting.weapon.name, Inventory.slot));
		Assert.Equal("SMG", TextOf("Weapon"));
	}

	/// <summary>
	/// The rocket is first listed under Gunshots. Within 30 waits it reaches the still Giant at x =
	/// 3, hurts it and is removed.
	/// </summary>
	[Fact]
	public void Rocket_flies_and_explodes_on_an_enemy()
	{
		StartRound(beforeRound: () => Buy("RPG"));
		var enemy = Enemy(NoSpawns().Giant, 3);
		enemy.GetComponent<EnemyMovements>().enabled = false;
		Play("mouse 1280 360", "fire 1");
		Assert.Equal("Rocket(Clone)", Find("Gunshots").transform.GetChild(0).name);
		Play("wait 30");
		Assert.True(enemy.GetComponent<EnemyHealth>().health < 400);
		Assert.Null(Find("Rocket(Clone)"));
	}

	/// <summary>
	/// Firing starts the swing animation flag. The Giant 1 unit away is hurt within 2 waits, and
	/// the flag is cleared again within 25 more.
	/// </summary>
	[Fact]
	public void Beam_blade_swings_and_hits_what_is_close()
	{
		StartRound(beforeRound: () => Buy("Beam Blade"));
		var enemy = Enemy(NoSpawns().Giant, 1);
		enemy.GetComponent<EnemyMovements>().enabled = false;
		Play("mouse 1280 360", "fire 1");
		Assert.True(Find("Arms").GetComponent<Animator>().GetBool("swing"));
		Play("wait 2");
		Assert.True(enemy.GetComponent<EnemyHealth>().health < 400);
		Play("wait 25");
		Assert.False(Find("Arms").GetComponent<Animator>().GetBool("swing"));
	}

	/// <summary>
	/// The explosion has radius 3 and damage 300, and the Giants start at 400 health. At distance 0
	/// one loses 300, leaving 100. At 1.5, half the radius, one loses 150, leaving 250. At 4,
	/// outside the radius, one stays at 400.
	/// </summary>
	[Fact]
	public void Explosion_damage_falls_with_distance()
	{
		StartRound();
		var spawner = NoSpawns();
		var near = Enemy(spawner.Giant, 10);
		var half = Enemy(spawner.Giant, 11.5f);
		var far = Enemy(spawner.Giant, 14);
		Explode.Explosion(new Vector3(10, -1, -3), 3, 300);
		Assert.Equal((100, 250, 400), (near.GetComponent<EnemyHealth>().health, half.GetComponent<EnemyHealth>().health, far.GetComponent<EnemyHealth>().health));
	}

	/// <summary>
	/// 950 plus the health pickup would pass the maximum, so health stops at 1000.
	/// </summary>
	[Fact]
	public void Health_is_capped_at_1000()
	{
		StartRound();
		NoSpawns();
		PlayerHealth.health = 950;
		Drop(GlobalVariables.healthPickup, 0);
		Play("wait 2");
		Assert.Equal(1000, PlayerHealth.health);
	}

	/// <summary>
	/// While the shield is up, 100 damage leaves health at 1000. After 600 waits the power-up text
	/// is empty and its fill is 0, and the same damage takes health to 900.
	/// </summary>
	[Fact]
	public void Shield_blocks_damage_until_the_power_up_ends_after_10_seconds()
	{
		StartRound();
		NoSpawns();
		Drop(GlobalVariables.shieldPowerup, 0);
		Play("wait 2");
		Assert.Equal("Shield", TextOf("Powerup_Text"));
		PlayerHealth.takeDamage(100);
		Assert.Equal(1000, PlayerHealth.health);
		Play("wait 600");
		Assert.Equal("", TextOf("Powerup_Text"));
		Assert.Equal(0, Find("Powerup_Display").GetComponent<Image>().fillAmount);
		PlayerHealth.takeDamage(100);
		Assert.Equal(900, PlayerHealth.health);
	}

	/// <summary>
	/// With rapid fire active, the first shot's time stays unchanged through 7 more fire steps. The
	/// next fire step records a later shot.
	/// </summary>
	[Fact]
	public void Rapid_fire_halves_the_time_between_shots()
	{
		StartRound();
		NoSpawns();
		Drop(GlobalVariables.rapidFirePowerup, 0);
		Play("wait 2", "fire 1");
		float first = Shooting.timeOfLastShot_2;
		Play("fire 7");
		Assert.Equal(first, Shooting.timeOfLastShot_2);
		Play("fire 1");
		Assert.True(Shooting.timeOfLastShot_2 > first);
	}

	/// <summary>
	/// The near Basic at 10 lies inside the range of 25 and dies. The far one at 27 is held still
	/// so it cannot walk into range, and it keeps 100. The pickup is counted once in TotalPowerups.
	/// </summary>
	[Fact]
	public void Nuke_kills_enemies_within_25()
	{
		StartRound();
		var spawner = NoSpawns();
		var near = Enemy(spawner.Basic, 10);
		var far = Enemy(spawner.Basic, 27);
		far.GetComponent<EnemyMovements>().enabled = false;
		Drop(GlobalVariables.nukePickup, 0);
		Play("wait 2");
		Assert.True(near.GetComponent<EnemyHealth>().health <= 0);
		Assert.Equal(100, far.GetComponent<EnemyHealth>().health);
		Assert.Equal(1, SaveData.TotalPowerups);
	}

	/// <summary>
	/// The pause spans one second over these three commands. On resume, the power-up start, the
	/// last spawn time and the UFO's last shot must all move forward by 1, so no timer runs out
	/// because of the pause.
	/// </summary>
	[Fact]
	public void Resume_shifts_the_timers_by_the_pause()
	{
		StartRound();
		NoSpawns();
		Inventory.powerupStart = Time.time;
		var ufo = Enemy(Find("mainCamera").GetComponent<SpawnEnemies>().UFO, 6);
		ufo.GetComponent<ShootAtPlayer>().timeOfLastShot = Time.time;
		float powerup = Inventory.powerupStart, spawn = SpawnEnemies.timeOfLastSpawn, shot = Time.time;
		Play("press p", "wait 59", "press p");
		Assert.Equal(powerup + 1, Inventory.powerupStart, 3);
		Assert.Equal(spawn + 1, SpawnEnemies.timeOfLastSpawn, 3);
		Assert.Equal(shot + 1, ufo.GetComponent<ShootAtPlayer>().timeOfLastShot, 3);
		Assert.Null(Find("PauseMenu"));
	}
}

public class EnemyRules : Game
{
	/// <summary>
	/// A still UFO at x = 4 has fired a laser by 120 waits. By 60 more the player is at 950, 50
	/// below full health.
	/// </summary>
	[Fact]
	public void Ufo_fires_lasers_that_hurt_the_player()
	{
		StartRound();
		var ufo = Enemy(NoSpawns().UFO, 4);
		ufo.GetComponent<EnemyMovements>().enabled = false;
		Play("wait 120");
		Assert.Equal("Laser(Clone)", Find("Gunshots").transform.GetChild(0).name);
		Play("wait 60");
		Assert.Equal(950, PlayerHealth.health);
	}

	/// <summary>
	/// The Bug starts on the ground at y = −1. Its height is sampled every wait, so a jump above
	/// −0.5 is caught even if it lands before the loop ends. The still Gunslinger at 8 must have
	/// fired a laser.
	/// </summary>
	[Fact]
	public void Gunslinger_fires_from_its_arms_and_the_bug_jumps()
	{
		StartRound();
		var spawner = NoSpawns();
		Enemy(spawner.Gunslinger, 8).GetComponent<EnemyMovements>().enabled = false;
		var bug = Enemy(spawner.Bug, -8);
		float highest = -1;
		for (int frame = 0; frame < 120; frame++)
		{
			Play("wait 1");
			highest = Mathf.Max(highest, bug.transform.position.y);
		}
		Assert.True(highest > -0.5f);
		Assert.Equal("Laser(Clone)", Find("Gunshots").transform.GetChild(0).name);
	}

	/// <summary>
	/// End_Level is called until level 15, and the level reached is recorded whenever a kind's flag
	/// turns on. The six kinds unlock at odd levels 3 to 13. At 14 the boss has 625 health, 6
	/// damage and at most 1. At 15 it has 750, 7 and 2, with 225 aliens allowed. A boss spawned
	/// through Spawn takes 750 and 7 as its health, maxHealth and damage.
	/// </summary>
	[Fact]
	public void End_level_unlocks_kinds_and_scales_the_boss_from_14()
	{
		StartRound();
		var spawner = NoSpawns();
		var unlocked = new System.Collections.Generic.List<int>();
		bool[] Kinds() => new[] { SpawnEnemies.isBug_Enabled, SpawnEnemies.isQuick_Enabled, SpawnEnemies.isUFO_Enabled, SpawnEnemies.isGiant_Enabled, SpawnEnemies.isGunslinger_Enabled, SpawnEnemies.isBoss_Enabled };
		while (SpawnEnemies.planetLevel < 15)
		{
			bool[] before = Kinds();
			StartLevel.End_Level();
			bool[] after = Kinds();
			for (int i = 0; i < 6; i++)
				if (after[i] && !before[i])
					unlocked.Add(SpawnEnemies.planetLevel);
			if (SpawnEnemies.planetLevel == 14)
				Assert.Equal((625, 6, 1), (SpawnEnemies.bossHealth, SpawnEnemies.bossDamage, SpawnEnemies.bossMax));
		}
		Assert.Equal(new[] { 3, 5, 7, 9, 11, 13 }, unlocked);
		Assert.Equal((750, 7, 2, 225), (SpawnEnemies.bossHealth, SpawnEnemies.bossDamage, SpawnEnemies.bossMax, SpawnEnemies.maxAliens));
		Find("mainCamera").SendMessage("Spawn", spawner.Boss);
		var boss = Find("Enemy_Boss(Clone)").GetComponent<EnemyHealth>();
		Assert.Equal((750, 750f, 7), (boss.health, boss.maxHealth, boss.damage));
	}

	/// <summary>
	/// The kill counts for the round at once. The total reaches the save file through the game over
	/// that follows.
	/// </summary>
	[Fact]
	public void A_kill_is_counted_for_the_round_and_the_save()
	{
		StartRound();
		var enemy = Enemy(NoSpawns().Basic, 6);
		enemy.GetComponent<EnemyHealth>().health = 0;
		Play("wait 1");
		PlayerHealth.health = 0;
		Play("wait 2");
		Assert.Equal(1, Inventory.killsThisRound);
		Assert.Contains("<totalKills>1</totalKills>", SaveFile);
	}
}

public class GameOverRules : Game
{
	/// <summary>
	/// Space and Replay restart gameplay with full health of 1000, and Main_Menu leads to
	/// mainMenu2.
	/// </summary>
	[Theory]
	[InlineData("press space", "gameplay")]
	[InlineData("send GameOver_Buttons Replay", "gameplay")]
	[InlineData("send GameOver_Buttons Main_Menu", "mainMenu2")]
	public void Game_over_leads_on(string command, string scene)
	{
		StartRound();
		NoSpawns();
		PlayerHealth.health = 0;
		Play("wait 2", command, "wait 10");
		Assert.Equal(scene, Scene);
		if (scene == "gameplay")
			Assert.Equal(1000, PlayerHealth.health);
	}

	/// <summary>
	/// The first game over beats the fresh save's level 0, so the high score text and the level
	/// wobble show. Each game over lowers the popup countdown by one, from 3 to 2.
	/// </summary>
	[Fact]
	public void First_death_is_a_new_high_score_and_counts_down_the_rate_popup()
	{
		StartRound();
		NoSpawns();
		RateOurApp.gamesUntilNextPopup = 3;
		PlayerHealth.health = 0;
		Play("wait 2");
		Assert.Equal("NEW HIGH SCORE!", TextOf("GameOver_NewHighscore"));
		Assert.True(Find("GameOver_Level").GetComponent<WobblePlay>().enabled);
		Assert.Equal(2, RateOurApp.gamesUntilNextPopup);
	}

	/// <summary>
	/// Clicked_Later sets the countdown to 10, so reloading the menu shows no popup. After
	/// resetting it to 0, the reload shows the popup again. Rate_App opens the store link and turns
	/// showRatePopup off.
	/// </summary>
	[Fact]
	public void Rate_popup_later_and_rate()
	{
		Start(scene: "mainMenu2");
		Play("wait 1", "send RateHolder Clicked_Later");
		Assert.Equal(10, RateOurApp.gamesUntilNextPopup);
		Assert.Null(Find("Rate_Popup(Clone)"));
		Play("load mainMenu2");
		Assert.Null(Find("Rate_Popup(Clone)"));
		RateOurApp.gamesUntilNextPopup = 0;
		Play("load mainMenu2", "send RateHolder Rate_App");
		Assert.Contains("OpenURL: https://itunes.apple.com/us/app/space-predator/idYOUR_APP_ID", Printed);
		Assert.False(SaveData.showRatePopup);
	}
}

public class PhoneRules : Game
{
	/// <summary>
	/// The loadout's purchase puts the SMG in the phone round's hand, and Arm2's Swap switches to
	/// the Pistol.
	/// </summary>
	[Fact]
	public void Phone_round_holds_the_loadout_weapon_and_swaps()
	{
		StartRound(mobile: true, beforeRound: () => Buy("SMG"));
		Assert.Equal("gameplayMobile", Scene);
		Assert.Equal("SMG", Shooting.weapon.name);
		Play("send Arm2 Swap", "wait 1");
		Assert.Equal("Pistol", Shooting.weapon.name);
	}

	/// <summary>
	/// A tilt of 0.8 for 10 waits moves the player about 1 unit. A touch on the player's screen
	/// point jumps. After landing, a touch at the right edge at the same height fires at the enemy
	/// 5 units to the right.
	/// </summary>
	[Fact]
	public void Tilt_moves_by_the_gyroscope_and_a_touch_on_the_player_jumps()
	{
		StartRound(mobile: true, beforeRound: () => SaveData.Controls = ControlScheme.tilt);
		NoSpawns();
		Play("tilt 0.8", "wait 10", "tilt 0");
		Assert.Equal(1, Movement.location.x, 1);
		var screen = Camera.main.WorldToScreenPoint(Movement.location);
		Play("touch 0 " + screen.x + " " + screen.y, "wait 3");
		Assert.True(Movement.location.y > -1);
		var enemy = Enemy(Find("mainCamera").GetComponent<SpawnEnemies>().Basic, Movement.location.x + 5);
		Play("lift 0", "wait 60", "touch 0 1280 " + screen.y, "wait 30");
		Assert.True(enemy.GetComponent<EnemyHealth>().health < 100);
	}

	/// <summary>
	/// The phone settings default to recording replays and to joysticks. Toggle_Controls flips the
	/// controls to Tilt and saves them. Unticking Record Replays turns recording off, and Return
	/// leads to the phone menu.
	/// </summary>
	[Fact]
	public void Phone_settings_flip_the_controls_and_replays()
	{
		Start(mobile: true);
		Play("wait 2", "load settingsMobile");
		Assert.True(Find("Record Replays").GetComponent<Toggle>().isOn);
		Assert.Equal("Joysticks", Find("Controls").transform.GetChild(1).GetComponent<Text>().text);
		Play("send Canvas Toggle_Controls");
		Assert.Equal("Tilt", Find("Controls").transform.GetChild(1).GetComponent<Text>().text);
		Assert.Contains("<controlScheme>tilt</controlScheme>", SaveFile);
		Play("toggle \"Record Replays\"", "send Canvas Toggle_Replay", "send Canvas Clicked_Return", "wait 10");
		Assert.False(SaveData.EveryplayRecording);
		Assert.Equal("mainMenuMobile", Scene);
	}
}

public class PadRules : Game
{
	/// <summary>
	/// With the SMG in slot 1, pad button 12 swaps to the Pistol, and button 15 throws the one
	/// grenade.
	/// </summary>
	[Fact]
	public void Pad_buttons_swap_and_throw()
	{
		StartRound(pad: true, beforeRound: () => Buy("SMG"));
		NoSpawns();
		SaveData.Grenades = 1;
		Play("press \"joystick button 12\"", "wait 1");
		Assert.Equal("Pistol", Shooting.weapon.name);
		Play("press \"joystick button 15\"");
		Assert.Equal(0, SaveData.Grenades);
		Assert.NotNull(Find("Grenade(Clone)"));
	}
}
