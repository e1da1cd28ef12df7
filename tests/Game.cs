using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, from its own empty save folder, and plays the example's commands.
public abstract class Game : IDisposable
{
	/// <summary>
	/// A new folder per test keeps one test's save out of the next; Dispose deletes it. The folder
	/// variable, console and statics are process-wide, so tests run one at a time.
	/// </summary>
	protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "space-predator-tests", Guid.NewGuid().ToString("N"));
	protected readonly StringWriter output = new StringWriter();

	protected Game()
	{
		// Set before Start: the tests read the save from saveFolder/saved_data.txt.
		Environment.SetEnvironmentVariable("SPACE_PREDATOR_DATA", saveFolder);
		// Captured so tests can check what the stubs print, such as OpenURL or Game Center lines.
		Console.SetOut(output);
		Host.Reset();
		// The scripts' statics as a fresh start of the program has them.
		Paused.gamePaused = false;
		Fading.FadeIn();
		// Zero means the rate popup is due; the tests that look for it on the main menu rely on
		// this.
		RateOurApp.gamesUntilNextPopup = 0;
	}

	public void Dispose()
	{
		if (Directory.Exists(saveFolder))
			Directory.Delete(saveFolder, true);
	}

	protected void Start(bool mobile = false, bool pad = false, string scene = "intro")
	{
		Scenes.Register(mobile, pad);
		Host.Load(scene);
	}

	protected static void Play(params string[] lines)
	{
		foreach (var line in lines)
			Program.Run(line);
	}

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;
	protected static string Scene => Application.loadedLevelName;
	protected string Printed => output.ToString();
	protected string SaveFile => File.ReadAllText(Path.Combine(saveFolder, "saved_data.txt"));

	// Intro (loads the save), the loadout (ChangeWeapon hands its guns on there), then a round.
	protected void StartRound(bool mobile = false, bool pad = false, Action beforeRound = null)
	{
		Start(mobile, pad);
		// Two frames let the intro load the save before the next scene.
		Play("wait 2", "load " + (mobile ? "loadoutMobile" : "loadout3"), "wait 2");
		beforeRound?.Invoke();
		Play("load " + (mobile ? "gameplayMobile" : "gameplay"), "wait 2");
	}

	// Stops the spawner and removes what it spawned, so that only the enemies a test puts in play are there.
	protected static SpawnEnemies NoSpawns()
	{
		var spawner = Find("mainCamera").GetComponent<SpawnEnemies>();
		// A cap of zero stops further spawns.
		spawner.mostAliensAllowedAtOnce = 0;
		for (int i = 0; i < Find("Enemies").transform.childCount; i++)
			UnityEngine.Object.Destroy(Find("Enemies").transform.GetChild(i).gameObject);
		return spawner;
	}

	protected static GameObject Enemy(GameObject prefab, float x, float y = -1)
	{
		// z -3 is the plane every test uses; y -1 is the height treated as the ground, so a jump
		// is checked as location.y > -1.
		var enemy = (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, -3), Quaternion.identity);
		enemy.transform.parent = Find("Enemies").transform;
		return enemy;
	}

	protected static GameObject Drop(GameObject prefab, float x) => (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, -1, -3), Quaternion.identity);

	protected static void Buy(string gun, int ore = 10000)
	{
		SaveData.SpaceOre = ore;
		// The button name is the gun plus its slot, so "SMG1" is the SMG in slot 1; the default
		// 10000 ore covers any price.
		Play("send Loadout Clicked_Weapon \"" + gun + "1\"", "send Loadout Alert_Confirm_Purchase");
	}
}
