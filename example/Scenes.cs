/*
 * Builds the game's scenes and prefabs in code. Register stores the mobile and pad flags and tells
 * Host the mobile flag. It then builds every prefab once into the guns and prefabs dictionaries
 * and registers one builder method per scene name, with several names sharing a builder. The
 * builders read those flags and dictionaries, so Prefabs must have run before any of them. Objects
 * come from UI (with a RectTransform) or Obj, are placed by Place, and get components through Add.
 * Several builders find objects by child index, so adding or reordering children shifts those
 * indices.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Every scene and prefab of the game, built in code as shared/SCENES.md lists them, and registered
// with the stand-in under the names Application.LoadLevel is called with.
public static class Scenes
{
	/// <summary>
	/// The order matters. Price indexes its table by position here, and WeaponButtons lays buttons
	/// out in this order. Each name must also be a key that Gun puts into guns.
	/// </summary>
	static readonly string[] GunNames = { "Pistol", "Laser Pistol", "SMG", "Shotgun", "Laser Shotgun", "Assault Rifle", "Laser Assault Rifle", "RPG", "Pulse Cannon", "Beam Blade" };

	/// <summary>
	/// Set by Register and read by the builders: phone picks the mobile scene names and controls,
	/// and pad goes to Movement.UsePs3Controller.
	/// </summary>
	static bool phone, pad;
	/// <summary>
	/// Gun prefabs by name, filled by Gun and read by Guns and Gameplay. A name missing here makes
	/// the indexer throw KeyNotFoundException while a scene is built.
	/// </summary>
	static readonly Dictionary<string, GameObject> guns = new Dictionary<string, GameObject>();
	/// <summary>
	/// Every object made through Prefab, guns included, keyed by its name; a second Prefab call
	/// with the same name replaces the entry.
	/// </summary>
	static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

	// Makes the prefabs and registers every scene; mobile: the phone's scenes and controls, pad: a PS3 pad.
	public static void Register(bool mobile, bool usePad)
	{
		phone = mobile;
		pad = usePad;
		Host.Mobile(mobile);
		// The prefabs are built before any scene is registered, since builders such as MainMenu
		// and Gameplay index the prefab dictionaries.
		Prefabs();
		Host.Register("intro", Intro);
		// Mobile and desktop names share one builder, which branches on phone itself; note that
		// "loadout" maps to OldLoadout while loadout3 maps to Loadout.
		Host.Register("mainMenu2", MainMenu);
		Host.Register("mainMenuMobile", MainMenu);
		Host.Register("loadout3", Loadout);
		Host.Register("loadoutMobile", Loadout);
		Host.Register("loadout", OldLoadout);
		Host.Register("settings", Settings);
		Host.Register("settingsMobile", Settings);
		Host.Register("credits", CreditsScene);
		Host.Register("creditsMobile", CreditsScene);
		Host.Register("spaceOre", SpaceOre);
		Host.Register("gameplay", Gameplay);
		Host.Register("gameplayMobile", Gameplay);
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0) => Place(new GameObject(name), parent, x, y);

	/// <summary>
	/// Differs from Obj only by creating the object with a RectTransform.
	/// </summary>
	static GameObject UI(string name, GameObject parent = null, float x = 0, float y = 0) => Place(new GameObject(name, typeof(RectTransform)), parent, x, y);

	/// <summary>
	/// localPosition is set while the object has no parent. SetParent with worldPositionStays false
	/// then keeps those local values, so x and y end up relative to the parent.
	/// </summary>
	static GameObject Place(GameObject obj, GameObject parent, float x, float y)
	{
		obj.transform.localPosition = new Vector3(x, y, 0);
		obj.transform.SetParent(parent == null ? null : parent.transform, false);
		return obj;
	}

	/// <summary>
	/// Returns the component rather than the object, hence the .gameObject calls when chaining. The
	/// setter runs right after AddComponent, before anything else touches the component.
	/// </summary>
	static T Add<T>(this GameObject obj, Action<T> set = null) where T : Component
	{
		var component = obj.AddComponent<T>();
		set?.Invoke(component);
		return component;
	}

	static GameObject Label(string name, GameObject parent, float x = 0, float y = 0)
	{
		var obj = UI(name, parent, x, y);
		obj.Add<Text>();
		obj.Add<Image>();
		return obj;
	}

	/// <summary>
	/// Returns the object so it can be deactivated inline while a hierarchy is built, as Alert does
	/// with its popup.
	/// </summary>
	static GameObject Off(this GameObject obj)
	{
		obj.SetActive(false);
		return obj;
	}

	static Sprite Blank() => new Sprite();

	/// <summary>
	/// This is the common tail of most scenes. It adds a camera with a looping AudioSource unless
	/// camera is false, a Fade canvas set to fade in with an inactive-text Loading child, and an
	/// Audio object with MutingListener.
	/// </summary>
	static void Every(bool camera = true)
	{
		if (camera)
			Obj("mainCamera").Add<AudioSource>(a => a.loop = true).gameObject.Add<Camera>();
		var fade = UI("Fade");
		fade.Add<Canvas>();
		fade.Add<CanvasGroup>();
		fade.Add<Fading>(f => f.startFadingIn = true);
		UI("Loading", fade).Add<Text>(t => { t.text = "Loading..."; t.enabled = false; });
		Obj("Audio").Add<MutingListener>();
	}

	/// <summary>
	/// Every plus an object named after the handler with an AudioSource; the object is returned so
	/// the caller can add the handler script.
	/// </summary>
	static GameObject Menu(string handler)
	{
		Every();
		var obj = Obj(handler);
		obj.Add<AudioSource>();
		return obj;
	}

	static void Intro()
	{
		Obj("Startup").Add<StartApp>();
		// The target scene follows phone, and both names are registered in Register.
		Obj("Timer").Add<stayOnScreen>(s => { s.showSeconds = 2; s.toScene = phone ? "mainMenuMobile" : "mainMenu2"; });
		Obj("Logo").Add<ShiftLogo>(s => { s.power = 0.1f; s.increaseSpeed = 0.01f; s.maxPower = 1; });
		Every();
	}

	static void MainMenu()
	{
		Menu("MenuButtons").Add<Buttons>();
		UI("DropdownPanel");
		UI("Canvas").Add<Canvas>();
		// Rate_Popup comes from Prefabs, so this throws if the prefabs were not built first.
		Obj("RateHolder").Add<RateOurApp>(r => r.ratePopup = prefabs["Rate_Popup"]);
		Label("HighScore", null).Add<ShowHighScore>();
		Label("Ore", null).Add<DisplaySpaceOre>(d => d.hideDollar = true);
		Obj("BottomAd").Add<MainMenuBottomAd>();
		UI("BottomBar").Add<MoveOutOfBottomAdsWay>();
		UI("Ad_BG").Add<Image>();
	}

	/// <summary>
	/// Gives ChangeWeapon one prefab per gun. It is used on the Guns object in both loadouts and on
	/// Arm2 in Gameplay.
	/// </summary>
	static ChangeWeapon Guns(GameObject obj) => obj.Add<ChangeWeapon>(c =>
	{
		c.Pistol = guns["Pistol"]; c.LaserPistol = guns["Laser Pistol"]; c.SMG = guns["SMG"]; c.Shotgun = guns["Shotgun"];
		c.LaserShotgun = guns["Laser Shotgun"]; c.AssaultRifle = guns["Assault Rifle"]; c.LaserAssaultRifle = guns["Laser Assault Rifle"];
		c.RPG = guns["RPG"]; c.PulseCannon = guns["Pulse Cannon"]; c.BeamBlade = guns["Beam Blade"];
	});

	// A weapon button "<gun><slot>": [0] icon, [1] price, [4] level, [5]-[7] bars, [8] upgrade price.
	static void WeaponButtons(GameObject list, string slot)
	{
		// Ten buttons per slot, the i-th at y = -100 * i and named gun plus slot; for example, SMG
		// in slot 2 is "SMG2" at y -200.
		for (int i = 0; i < GunNames.Length; i++)
		{
			var button = UI(GunNames[i] + slot, list, 0, -100 * i);
			button.tag = "WeaponButton";
			button.Add<Button>();
			button.Add<Image>(image => image.sprite = Blank());
			// The upgrade price is 50 plus half the price, using integer division: Laser Pistol at
			// 150 gives 125, and Pistol at 0 gives 50.
			int price = Price(GunNames[i]);
			button.Add<Loadout_Weapons>(w => { w.Price = price; w.UpgradePrice = 50 + price / 2; });
			// Nine children, Part0 to Part8, in this order; the indices listed above depend on
			// both the count and the order.
			for (int child = 0; child < 9; child++)
				Label("Part" + child, button);
		}
	}

	/// <summary>
	/// Finds the gun's position in GunNames, so RPG costs 1500, Pulse Cannon 2500 and Beam Blade
	/// 2000. A name that is not listed gives index -1 and an IndexOutOfRangeException.
	/// </summary>
	static int Price(string gun) => new[] { 0, 150, 300, 450, 700, 900, 1200, 1500, 2500, 2000 }[Array.IndexOf(GunNames, gun)];

	// An alert root: [0] popup (hidden) / [0] box / [0]-[4] texts and images, [5]-[7] bars of two.
	static void Alert<T>(string name) where T : Component
	{
		var root = UI(name);
		root.Add<T>();
		// The popup is deactivated as soon as it is created, and Box is its only child, so the
		// whole alert body starts inactive in the hierarchy.
		var box = UI("Box", UI("Popup", root).Off());
		for (int i = 0; i < 5; i++)
			Label("Part" + i, box);
		// Each of Bars5 to Bars7 gets New and then Old, in that order.
		for (int i = 5; i < 8; i++)
		{
			var bars = UI("Bars" + i, box);
			UI("New", bars);
			UI("Old", bars);
		}
	}

	static void Loadout()
	{
		Menu("Loadout").Add<Loadout2>();
		Guns(Obj("Guns"));
		foreach (var slot in new[] { "1", "2" })
		{
			var tab = UI("Slot" + slot + "_Tab");
			tab.Add<Image>();
			tab.Add<Button>();
			UI("Label", tab).Add<Text>(t => t.text = "Slot " + slot);
			var selecting = UI("Slot" + slot + "_Selecting");
			var list = UI("List" + slot, selecting);
			var scroll = UI("Scroll" + slot, selecting);
			scroll.Add<Scrollbar>();
			// Slot 2's list and scrollbar start inactive while slot 1's stay active; slot 2's
			// buttons are still built under its inactive list.
			if (slot == "2")
			{
				list.Off();
				scroll.Off();
			}
			WeaponButtons(list, slot);
		}
		Label("Grenades_Count", null).Add<DisplayGrenades>(d => d.price = 15);
		Label("Ore", null).Add<DisplaySpaceOre>();
		// Each alert root gets its own script type but the same child layout from Alert.
		Alert<Alert_CantAffordWeapon>("Cant_Afford_Weapon");
		Alert<Alert_CantAffordUpgrade>("Cant_Afford_Upgrade");
		Alert<Alert_CantAffordGrenade>("Cant_Afford_Grenade");
		Alert<Alert_MaxedOut>("Already_Upgraded");
		Alert<Alert_AlreadyEquipped>("Already_Equipped");
		Alert<Alert_Swap>("Already_Equipped_Swap");
		Alert<Alert_ConfirmWeapon>("Confirm_Purchase");
		Alert<Alert_ConfirmUpgrade>("Confirm_Upgrade");
	}

	/// <summary>
	/// The layout registered as "loadout" shows both weapon lists at once and has no tabs or
	/// alerts. Its per-slot Stats and DisplayUpgradePrice objects get their children before the
	/// script is added.
	/// </summary>
	static void OldLoadout()
	{
		Menu("Buttons").Add<Buttons>();
		UI("DropdownPanel");
		Guns(Obj("Guns"));
		WeaponButtons(UI("List1"), "1");
		WeaponButtons(UI("List2"), "2");
		var grenades = Label("Grenades_Count", null);
		Label("Price", grenades);
		grenades.Add<DisplayGrenades>(d => d.price = 15);
		foreach (var slot in new[] { "1", "2" })
		{
			var stats = UI("Stats" + slot);
			var bars = UI("Bars", stats);
			UI("Damage", bars);
			UI("Accuracy", bars);
			UI("Speed", bars);
			UI("Frame", stats);
			Label("Name", stats);
			stats.Add<Stats>();
			var price = UI("UpgradePrice" + slot);
			Label("Price", price);
			Label("Level", price);
			price.Add<DisplayUpgradePrice>();
		}
	}

	static void CreditsScene() => Menu("Credits").Add<Credits>();

	/// <summary>
	/// Both SettingsControl sprites are new empty Sprites from Blank.
	/// </summary>
	static void Settings()
	{
		Every();
		var canvas = UI("Canvas");
		canvas.Add<Canvas>();
		canvas.Add<AudioSource>();
		canvas.Add<SettingsControl>(s => { s.joystick = Blank(); s.tilt = Blank(); });
		UI("Screen Shake").Add<Toggle>();
		UI("Mute").Add<Toggle>();
		// The Record Replays toggle and the Controls button exist only in the phone build.
		if (phone)
		{
			UI("Record Replays").Add<Toggle>();
			var controls = UI("Controls");
			controls.Add<Button>();
			UI("Image", UI("Icon", controls)).Add<Image>();
			UI("Label", controls).Add<Text>();
		}
	}

	static void SpaceOre()
	{
		Menu("Store").Add<SpaceOreButtons>();
		Label("Ore", null).Add<DisplaySpaceOre>();
	}

	static void Gameplay()
	{
		// The camera is a child of this wobble object at y -1; CameraShake goes on the wobble
		// later, once Character exists for it to follow.
		var wobble = Obj("Main_Camera_Wobble", null, 0, -1);
		var camera = Obj("mainCamera", wobble);
		// Tagged MainCamera so Camera.main finds it. The scene ends with Every(false), which
		// therefore makes no second camera.
		camera.tag = "MainCamera";
		camera.Add<Camera>();
		camera.Add<AudioSource>(a => a.loop = true);
		camera.Add<CameraFOV>(c => { c.startTransitionTo = 60; c.damping = 0.1f; });
		// Reads seven enemy prefabs, every one of which Enemy must have made in Prefabs.
		camera.Add<SpawnEnemies>(s =>
		{
			s.Basic = prefabs["Enemy_Basic"]; s.Bug = prefabs["Enemy_Bug"]; s.Quick = prefabs["Enemy_Quick"]; s.UFO = prefabs["Enemy_UFO"];
			s.Giant = prefabs["Enemy_Giant"]; s.Gunslinger = prefabs["Enemy_Gunslinger"]; s.Boss = prefabs["Enemy_Boss"];
			s.secondsBetweenSpawn = 1.5f; s.minSpawnDistance = 8; s.maxSpawnDistance = 12; s.mostAliensAllowedAtOnce = 8;
		});
		camera.Add<CameraMovement>(c => { c.fadeSpeed = 0.01f; c.speed = 0.5f; c.power = 2; c.minPower = 0; c.maxPower = 1; });
		camera.Add<EveryFrame>();

		var character = Obj("Character", null, 0, -1);
		character.Add<Movement>(m => { m.UsePs3Controller = pad; m.speed = 0.1f; m.groundY = -1; m.jumpVelocity = 0.25f; });
		character.Add<ThrowGrenade>(t => t.grenade = prefabs["Grenade"]);
		character.Add<TakeDamage>(t => t.damageRadius = 0.5f);
		character.Add<Animator>();
		character.Add<AudioSource>();
		character.Add<ParticleSystem>();
		// Added only after Character is built, because followObjectX takes its transform.
		wobble.Add<CameraShake>(c => { c.followObjectX = character.transform; c.fadeSpeed = 0.02f; c.maxPower = 0.5f; c.shakeX = c.shakeY = true; c.damping = 0.1f; });
		var body = Obj("Body", character);
		foreach (var name in new[] { "Booster1", "Booster2" })
		{
			var booster = Obj(name, body);
			booster.Add<SpriteRenderer>();
			booster.Add<ParticleSystem>();
		}
		var shield = Obj("Shield", body);
		shield.Add<SpriteRenderer>();
		shield.Add<ActivateShield>();
		var arms = Obj("Arms", body);
		arms.Add<Animator>();
		// Both bicep pivots are turned 80 degrees about z, Bicep2 through arm2's parent, and Arm2
		// adds 10 degrees of its own.
		Obj("Bicep1_Pivot", arms).Add<Aiming>().transform.localRotation = Quaternion.Euler(0, 0, 80);
		var arm2 = Obj("Arm2", Obj("Bicep2_Pivot", arms).Add<Aiming>().gameObject);
		arm2.transform.parent.localRotation = Quaternion.Euler(0, 0, 80);
		arm2.transform.localRotation = Quaternion.Euler(0, 0, 10);
		Guns(arm2);
		arm2.Add<Shooting>(s =>
		{
			s.hitmarker = prefabs["Hitmarker"]; s.hitmarkerSplat1 = Blank(); s.hitmarkerSplat2 = Blank(); s.hitmarkerSplat3 = Blank();
			s.bulletTracer = prefabs["BulletTracer"]; s.laserTracer = prefabs["LaserTracer"]; s.rocket = prefabs["Rocket"];
		});
		arm2.Add<DisplayWeaponName>();
		// A copy of the Pistol prefab, renamed because Unity's Instantiate appends "(Clone)".
		// HoldGun then gives it the transform stored in its GunAttributes.
		var placeholder = (GameObject)UnityEngine.Object.Instantiate(guns["Pistol"]);
		placeholder.name = "Pistol";
		HoldGun(placeholder, arm2);

		var hud = UI("HUD");
		hud.Add<Canvas>();
		hud.Add<AudioSource>();
		var regular = UI("Regular_HUD", hud);
		foreach (var name in new[] { "Swap1", "Swap2", "RedBlood" })
			UI(name, regular).Add<Image>();
		foreach (var name in new[] { "Weapon", "Level", "Moneys", "Powerup_Text" })
			UI(name, regular).Add<Text>();
		UI("Alert", regular).Add<Text>().gameObject.Add<HideAlert>(h => h.keepAlertsTime = 3);
		UI("Powerup_Display", regular).Add<Image>().gameObject.Add<PowerupDisplay>(p => { p.shield = Blank(); p.rapidFire = Blank(); });
		var health = UI("HealthBar", regular);
		UI("Fill", health);
		health.Add<PlayerHealth>(p => { p.tombstone = prefabs["Tombstone"]; p.maxHealth = 1000; p.pulseSpeed = 0.1f; p.pulsePower = 0.1f; p.deathSound = new AudioClip(); });
		UI("AmmoBar", regular).Add<ShowEnergy>();
		var pauseButton = UI("PauseButton", regular);
		pauseButton.Add<Button>();
		var pauseMenu = UI("PauseMenu", regular);
		UI("Resume", pauseMenu).Add<Button>();
		var exit = UI("Exit", pauseMenu);
		exit.Add<Button>();
		UI("Glow", exit).Add<Image>().gameObject.Add<ShowRedGlow>();
		UI("MuteButton_BG", pauseMenu).Add<Button>();
		UI("UnmuteButton_BG", pauseMenu).Add<Button>();
		// Deactivated after its buttons are built, so they exist but are inactive in the
		// hierarchy.
		pauseMenu.Off();
		Label("Grenades", regular).Add<DisplayGrenades>();
		// These stay null in the desktop build, and Paused receives the nulls as they are.
		GameObject throwButton = null, leftBase = null, rightBase = null;
		if (phone)
		{
			throwButton = UI("ThrowGrenade", regular);
			throwButton.Add<Button>();
			leftBase = Joystick("LeftBase", "Left_Joystick", regular, 150);
			// The right base sits 150 to the left of the screen's right edge, using Screen.width
			// at build time; both bases sit at y 150.
			rightBase = Joystick("RightBase", "Right_Joystick", regular, Screen.width - 150);
		}
		hud.Add<Paused>(p => { p.pauseButton = pauseButton; p.pauseMenu = pauseMenu; p.grenadeButton = throwButton; p.leftJoystick = leftBase; p.rightJoystick = rightBase; });

		var over = UI("GameOver_HUD", hud);
		UI("GameOver_Buttons", over).Off().Add<AudioSource>().gameObject.Add<Buttons_Gameover>();
		UI("GameOver_SpaceOre", over).Add<Text>().gameObject.Add<MoneyAddup>(m => { m.cashClip = new AudioClip(); m.damping = 0.1f; });
		foreach (var name in new[] { "GameOver_SpaceOre_Add", "GameOver_NewHighscore", "GameOver_Level", "GameOver_Hiscore" })
			UI(name, over).Add<Text>();
		// Child 4 of GameOver_HUD is GameOver_Level, after Buttons, SpaceOre, SpaceOre_Add and
		// NewHighscore. Adding a child earlier in the list moves WobblePlay, which starts
		// disabled, onto another object.
		over.transform.GetChild(4).gameObject.Add<WobblePlay>(w => { w.enabled = false; w.multiplier = 10; w.sinSpeed = 5; });
		UI("Text_HUD", hud);

		Obj("Enemies");
		Obj("Gunshots");
		// The two ground pieces sit 25 units apart at y -1.6.
		Obj("Ground1", null, 0, -1.6f).Add<GroundLoop>();
		Obj("Ground2", null, 25, -1.6f).Add<GroundLoop>();
		Obj("Audio_Gunshot").Add<AudioSource>();
		Obj("Audio_Reload").Add<AudioSource>();
		var game = Obj("Game");
		game.Add<Inventory>();
		game.Add<GlobalVariables>(g =>
		{
			g.Gravity = 0.015f; g.NukeRadius = 25; g.NukeDamage = 1000;
			g.spaceOre_1 = prefabs["SpaceOre1"]; g.spaceOre_2 = prefabs["SpaceOre2"]; g.health_Pickup = prefabs["Health"];
			g.nuke_Pickup = prefabs["Nuke"]; g.rapidFire_Pickup = prefabs["RapidFire"]; g.shield_Powerup = prefabs["Shield"];
			g.explosionObject = prefabs["Explosion"]; g.emptyBox = Blank(); g.particle_Text = prefabs["ParticleText"]; g.sound_obj = prefabs["Sound"];
		});
		game.Add<Ammo2>();
		Every(false);
	}

	/// <summary>
	/// Returns the base, not the stick; the stick child carries Joystick with maxDistance 100.
	/// </summary>
	static GameObject Joystick(string baseName, string name, GameObject parent, float x)
	{
		var stickBase = UI(baseName, parent, x, 150);
		stickBase.Add<Image>();
		var stick = UI(name, stickBase);
		stick.Add<Image>();
		stick.Add<Joystick>(j => j.maxDistance = 100);
		return stickBase;
	}

	/// <summary>
	/// Parents the gun without keeping its world values, then applies the local position, rotation
	/// and scale from GunAttributes. For every gun built by Gun this means zero position, -90
	/// degrees about z and unit scale. A gun without GunAttributes throws here.
	/// </summary>
	static void HoldGun(GameObject gun, GameObject arm)
	{
		var attributes = gun.GetComponent<GunAttributes>();
		gun.transform.SetParent(arm.transform, false);
		gun.transform.localPosition = attributes.originalPosition;
		gun.transform.localRotation = Quaternion.Euler(attributes.originalRotation);
		gun.transform.localScale = attributes.originalScale;
	}

	// The numbers Unity keeps in the prefabs, one place each.
	static void Prefabs()
	{
		// Clearing means a second Register call starts from empty dictionaries.
		guns.Clear();
		prefabs.Clear();
		// The arguments are: bullet type, stance, bullets per shot, min and max damage, clip size,
		// energy per shot, reload speed, time between shots, accuracy cone and kick back. Bullet
		// guns have a clip and zero energy, laser guns a clip of zero and an energy cost.
		Gun("Pistol", Bullet_Types.bullet, Stances.handgun, 1, 20, 28, 12, 0, 1, 0.25f, 0.08f, 0.05f);
		Gun("Laser Pistol", Bullet_Types.laser, Stances.handgun, 1, 24, 32, 0, 10, 0.3f, 0.225f, 0.06f, 0.05f);
		Gun("SMG", Bullet_Types.bullet, Stances.heavy, 1, 12, 16, 40, 0, 1.5f, 0.08f, 0.2f, 0.05f);
		Gun("Shotgun", Bullet_Types.bullet, Stances.heavy, 6, 16, 24, 6, 0, 2, 0.7f, 0.425f, 0.2f);
		Gun("Laser Shotgun", Bullet_Types.laser, Stances.heavy, 5, 16, 24, 0, 25, 0.4f, 0.6f, 0.35f, 0.2f);
		Gun("Assault Rifle", Bullet_Types.bullet, Stances.heavy, 1, 24, 32, 30, 0, 1.5f, 0.13f, 0.12f, 0.08f);
		Gun("Laser Assault Rifle", Bullet_Types.laser, Stances.heavy, 1, 24, 32, 0, 6, 0.35f, 0.15f, 0.1f, 0.08f);
		Gun("RPG", Bullet_Types.rocket, Stances.RPG, 1, 0, 0, 1, 0, 2, 0.5f, 0.15f, 0.3f);
		Gun("Pulse Cannon", Bullet_Types.laser, Stances.heavy, 1, 80, 120, 0, 50, 0.25f, 1, 0, 0.4f);
		Gun("Beam Blade", Bullet_Types.laser, Stances.sword, 1, 60, 80, 0, 0, 1, 0.33f, 0, 0);

		// Laser must exist before Shooter runs, since Shooter reads prefabs["Laser"].
		var laser = Prefab("Laser");
		laser.Add<SpriteRenderer>();
		laser.Add<LaserProjectile>(l => { l.minSpeed = 0.1f; l.maxSpeed = 0.15f; l.maxDistance = 20; });
		// The arguments are health, damage, min and max speed, and extra movement settings applied
		// after the defaults.
		Enemy("Enemy_Basic", 100, 1, 0.03f, 0.05f, null);
		Enemy("Enemy_Quick", 60, 1, 0.08f, 0.1f, null);
		Enemy("Enemy_Giant", 400, 2, 0.02f, 0.03f, null).transform.localScale = new Vector3(2, 2, 1);
		Enemy("Enemy_Boss", 500, 5, 0.03f, 0.04f, null).transform.localScale = new Vector3(3, 3, 1);
		Enemy("Enemy_Bug", 60, 2, 0.04f, 0.06f, m => { m.flip = false; m.jump = true; m.jumpVelocityX = 0.1f; m.jumpVelocityY = 0.25f; m.timeBetweenJumps = 1.5f; m.thudShakePower = 0.1f; });
		var ufo = Enemy("Enemy_UFO", 80, 50, 0.04f, 0.06f, m => { m.bobUpDown = true; m.bobSpeed = 0.05f; m.bobCenter = 2; m.bobHeight = 0.5f; m.stoppingDistance = 4; });
		// Shooter goes on the UFO root itself; child 1, its Body, then gets a Muzzle and
		// AimAtPlayer.
		Shooter(ufo);
		var muzzle = Obj("Muzzle", ufo.transform.GetChild(1).gameObject);
		muzzle.Add<AudioSource>();
		ufo.transform.GetChild(1).gameObject.Add<AimAtPlayer>();
		var gunslinger = Enemy("Enemy_Gunslinger", 120, 40, 0.03f, 0.05f, m => m.stoppingDistance = 5);
		// The arms hang under the Gunslinger's Body (child 1). Shooter goes on the arms, so it
		// must look upward to reach the root's EnemyHealth.
		var slingerArms = Obj("Enemy_Arms_Gunslinger", gunslinger.transform.GetChild(1).gameObject);
		slingerArms.tag = "Enemy";
		slingerArms.Add<SpriteRenderer>(s => s.sortingLayerName = "Gunslinger");
		Shooter(slingerArms);
		for (int i = 1; i <= 2; i++)
		{
			var arm = Obj("Arm_" + i, slingerArms);
			arm.Add<Animator>();
			arm.Add<AimAtPlayer>();
			var gun = Obj("Gun_" + i, arm);
			gun.Add<AudioSource>();
			// The muzzle sits 0.5 to the right of its gun.
			Obj("Muzzle_" + i, gun, 0.5f);
		}

		// These names are the keys GlobalVariables reads in Gameplay; the two ore pickups differ
		// only by name.
		Pickup("SpaceOre1", ObjectType.ore);
		Pickup("SpaceOre2", ObjectType.ore);
		Pickup("Health", ObjectType.health);
		Pickup("Nuke", ObjectType.nuke);
		Pickup("RapidFire", ObjectType.rapidFire);
		Pickup("Shield", ObjectType.shield);

		var explosion = Prefab("Explosion");
		explosion.Add<AudioSource>();
		explosion.Add<Explosion>(e => { e.rotateSpeed = 2; e.fadeSpeed = 0.05f; });
		explosion.Add<SpriteRenderer>();
		// ParticleText and Rate_Popup are UI prefabs, made with a RectTransform.
		var text = Prefab("ParticleText", true);
		text.Add<Text>();
		text.Add<ParticleText>(p => { p.yChangeSpeed = 1; p.colorChangeSpeed = -0.02f; });
		var sound = Prefab("Sound");
		sound.Add<AudioSource>();
		sound.Add<DeleteAfterXSeconds>(d => d.time = 1);
		var tombstone = Prefab("Tombstone");
		tombstone.Add<SpriteRenderer>();
		tombstone.Add<Tombstone>(t => { t.groundY = -1.2f; t.velocity = 0.2f; });
		var grenade = Prefab("Grenade");
		grenade.Add<Grenade>(g => { g.groundY = -1.2f; g.velocityXmin = 0.08f; g.velocityXmax = 0.12f; g.velocityYmin = 0.15f; g.velocityYmax = 0.2f; g.velocityRotate = 10; g.velocityRotateFriction = 0.1f; });
		grenade.Add<AudioSource>();
		Obj("Sprite", grenade).Add<SpriteRenderer>();
		foreach (var name in new[] { "BulletTracer", "LaserTracer" })
		{
			// Prefab returns the tracer root, and the LineRenderer and Gunshot go on its Line
			// child.
			var line = Obj("Line", Prefab(name));
			line.Add<LineRenderer>();
			line.Add<Gunshot>(g => g.speed = 0.05f);
		}
		var rocket = Prefab("Rocket");
		rocket.Add<SpriteRenderer>();
		rocket.Add<Rocket>(r => { r.speed = 0.2f; r.explosionDamage = 300; r.explosionRadius = 3; r.maxDistance = 20; });
		// The rocket's radius is 0.2, smaller than the 0.5 each enemy gets.
		rocket.Add<Collider2D>(c => c.radius = 0.2f);
		var hitmarker = Prefab("Hitmarker");
		hitmarker.Add<SpriteRenderer>();
		hitmarker.Add<FadeOUtSprite>(f => f.speed = 0.05f);
		var popup = Prefab("Rate_Popup", true);
		foreach (var name in new[] { "Rate", "Later", "Never" })
			UI(name, popup).Add<Button>();
	}

	static GameObject Prefab(string name, bool ui = false)
	{
		// The dictionary keeps whatever Host.Prefab returns, under the name given here.
		var obj = Host.Prefab(ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name));
		prefabs[name] = obj;
		return obj;
	}

	static void Gun(string name, Bullet_Types type, Stances stance, int bullets, int minDamage, int maxDamage, int clip, float energy, float reload, float between, float cone, float kick)
	{
		// The gun is stored in both prefabs and guns.
		var gun = Prefab(name);
		gun.Add<SpriteRenderer>();
		gun.Add<GunAttributes>(g =>
		{
			g.originalPosition = Vector3.zero; g.originalRotation = new Vector3(0, 0, -90); g.originalScale = Vector3.one;
			g.selectionSprite = Blank(); g.bulletType = type; g.stance = stance; g.bulletsPerShot = bullets;
			// The initial damage values equal the current ones when built.
			g.minDamage = g.initialMinDamage = minDamage; g.maxDamage = g.initialMaxDamage = maxDamage; g.clipSize = clip;
			g.energyPerShot = energy; g.reloadSpeed = reload; g.timeBetweenShots = between; g.accuracyCone = cone; g.kickBack = kick;
			g.laserWidth = 0.5f; g.gunshotSound = new AudioClip(); g.reloadSound = new AudioClip();
		});
		// The muzzle sits one unit along the gun's local x.
		Obj("Muzzle", gun, 1);
		guns[name] = gun;
	}

	// Root: collider, health, movement, sounds; [0] health bar / [0] fill; [1] body.
	static GameObject Enemy(string name, int health, int damage, float minSpeed, float maxSpeed, Action<EnemyMovements> set)
	{
		var enemy = Prefab(name);
		enemy.tag = "Enemy";
		enemy.Add<Collider2D>(c => c.radius = 0.5f);
		// Health starts at maxHealth, and touch damage is on until Shooter turns it off.
		enemy.Add<EnemyHealth>(e => { e.maxHealth = e.health = health; e.damage = damage; e.dropSpaceOre = 2; e.damageOnTouch = true; });
		enemy.Add<EnemyMovements>(m =>
		{
			// These defaults are set before set runs, so set overrides them, as Bug's flip and
			// UFO's stoppingDistance do.
			m.acceleration = 0.002f; m.minSpeed = minSpeed; m.maxSpeed = maxSpeed; m.stoppingDistance = 0.5f; m.maxDistance = 20;
			m.flip = true; m.groundY = -1;
			set?.Invoke(m);
		});
		enemy.Add<EnemySounds>();
		enemy.Add<AudioSource>();
		enemy.Add<SpriteRenderer>();
		enemy.Add<Animator>();
		// HealthBar is made before Body, which keeps them at child indices 0 and 1.
		Obj("Fill", Obj("HealthBar", enemy, 0, 1)).Add<SpriteRenderer>();
		Obj("Body", enemy).Add<SpriteRenderer>();
		return enemy;
	}

	// A shooting enemy hurts with its lasers, not on touch.
	static void Shooter(GameObject obj)
	{
		obj.Add<ShootAtPlayer>(s => { s.laser = prefabs["Laser"]; s.cone = 5; s.timeBetweenShots = 2; });
		// GetComponentInParent also checks obj itself, so this works both on the UFO root and on
		// the Gunslinger's arms.
		obj.GetComponentInParent<EnemyHealth>().damageOnTouch = false;
	}

	static void Pickup(string name, ObjectType type)
	{
		var pickup = Prefab(name);
		pickup.Add<SpriteRenderer>();
		// Every pickup shares these motion and collection values; only objectType differs.
		pickup.Add<Collect>(c =>
		{
			c.objectType = type; c.collectDistance = 0.5f; c.magnetDistance = 3; c.magnetPower = 0.002f;
			c.velocityY = 0.1f; c.velocityXvariance = 0.05f; c.velocityYvariance = 0.03f; c.velocityXmax = 0.2f; c.velocityYmax = 0.3f;
			c.velocityFriction = 0.002f; c.groundY = -1.2f; c.audioClip = new AudioClip();
		});
	}
}
