/*
 * At scene start, copies inspector-assigned prefabs, materials and tuning values into static
 * fields, so any script can reach them without a reference, and finds the HUD texts and panels by
 * name. Start also resets the HUD: it shows the regular HUD, hides the game-over one, sets the
 * weapon swap icons from the inventory slots, clears the alert and sets the level label. On
 * mobile, it restarts screen recording when save data enables it. Each frame, it shows the grenade
 * button only while grenades remain and the game is unpaused.
 */
using UnityEngine;
using UnityEngine.UI;

public class GlobalVariables : MonoBehaviour {

	//Ad stuff
	public static float lastAd;
	public static int gamesSinceLastAd;
	public static bool isFirstGame;

	//Actual physical variables
	public static float gravity;
	public static float nukeRadius;
	public static float nukeDamage;

	/// <summary>
	/// Start looks these up by object name, so any scene using them needs objects named Alert and
	/// Weapon.
	/// </summary>
	public static Text alert;
	public static Text weapon;

	public static GameObject spaceOre1;
	public static GameObject spaceOre2;

	public static GameObject healthPickup;
	public static GameObject nukePickup;
	public static GameObject rapidFirePowerup;
	public static GameObject shieldPowerup;

	public static GameObject explosion;
	public static Material SmokeMaterial;

	public static ControlScheme controlScheme;
	public static GameObject regular_HUD;
	public static GameObject gameover_HUD;

	public static bool ps3_controller;

	public static GameObject particleText;
	public static GameObject soundobj;

	//Editor variables
	public float Gravity;
	public float NukeRadius;
	public float NukeDamage;

	public GameObject spaceOre_1;
	public GameObject spaceOre_2;

	public GameObject health_Pickup;
	public GameObject nuke_Pickup;
	public GameObject rapidFire_Pickup;
	public GameObject shield_Powerup;

	public GameObject explosionObject;

	public Material smokeMaterial;
	public Sprite emptyBox;

	public GameObject particle_Text;
	public GameObject sound_obj;

	//Mobile
	private GameObject grenadeButton;

	void Start () {
		gravity = Gravity;
		nukeRadius = NukeRadius;
		nukeDamage = NukeDamage;

		alert = GameObject.Find("Alert").GetComponent<Text>();
		weapon = GameObject.Find("Weapon").GetComponent<Text>();

		spaceOre1 = spaceOre_1;
		spaceOre2 = spaceOre_2;

		healthPickup = health_Pickup;
		nukePickup = nuke_Pickup;
		rapidFirePowerup = rapidFire_Pickup;
		shieldPowerup = shield_Powerup;

		explosion = explosionObject;
		SmokeMaterial = smokeMaterial;

		regular_HUD = GameObject.Find("Regular_HUD");
		gameover_HUD = GameObject.Find("GameOver_HUD");

		particleText = particle_Text;
		soundobj = sound_obj;

		if(Application.isMobilePlatform){
			grenadeButton = GameObject.Find("ThrowGrenade");
		}

		regular_HUD.SetActive(true);
		gameover_HUD.SetActive(false);

		try{
			// Slot 1 falls back to the empty box when the slot or its GunAttributes is missing,
			// caught as an exception; slot 2 checks for null instead.
			GameObject.Find("Swap1").GetComponent<Image>().sprite = Inventory.slot1.GetComponent<GunAttributes>().selectionSprite;
		}catch{
			GameObject.Find("Swap1").GetComponent<Image>().sprite = emptyBox;
		}

		if(Inventory.slot2 != null){
			GameObject.Find("Swap2").GetComponent<Image>().sprite = Inventory.slot2.GetComponent<GunAttributes>().selectionSprite;
		}else{
			GameObject.Find("Swap2").GetComponent<Image>().sprite = emptyBox;
		}

		//EVERYPLAY (This needs to be done here. Once not destroyed is not enought to keep the play going)
		if(Application.isMobilePlatform && SaveData.EveryplayRecording){
			if(Everyplay.IsRecording()){
				Everyplay.StopRecording();
			}
			Everyplay.StartRecording();
			
			print("Started Everyplay recording. [GlobalVariables.cs - Start()]");
		}
		
		alert.text = string.Empty;
		// A last-alert time of -100 makes HideAlert treat the alert as long expired.
		alert.transform.GetComponent<HideAlert>().timeOfLastAlert = -100;
		
		GameObject.Find("Level").GetComponent<Text>().text = "Level 1";
	}
	void Update () {
		if(Application.isMobilePlatform){
			if(SaveData.Grenades > 0 && !Paused.gamePaused){
				grenadeButton.SetActive(true);
			}else{
				grenadeButton.SetActive(false);
			}
		}
	}
}
