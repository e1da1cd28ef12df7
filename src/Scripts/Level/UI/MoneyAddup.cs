/*
 * Animates the space ore total on the game over screen. Start shows the saved amount and enables
 * the menu buttons. Once TurnOnCounting runs, OnCount sets startcounting half a second later. From
 * then on, Update moves currentAmount toward the static target transitionTo, plays a cash sound on
 * each step and shows the gain still to come. On mobile, counting also ends the Everyplay
 * recording with level and kill metadata attached.
 */
using UnityEngine;

public class MoneyAddup : MonoBehaviour {

	public static int transitionTo;
	public AudioClip cashClip;
	public float damping;

	private UnityEngine.UI.Text moneyText;
	private int currentAmount = 0;
	private bool startcounting = false;
	
	void Start () {
	
		currentAmount = SaveData.SpaceOre;
		moneyText = transform.GetComponent<UnityEngine.UI.Text>();
		moneyText.text = AddCommas (currentAmount);

		//Show menu buttons
		ShowButtons ();

		startcounting = false;

	}

	private void TurnOnCounting () {
		Invoke ("OnCount", .5f);
		// The pending gain is shown straight away, before counting begins.
		GameObject.Find ("GameOver_SpaceOre_Add").GetComponent<UnityEngine.UI.Text>().text = "+ " + AddCommas (transitionTo - currentAmount);
	}

	private void OnCount () {
		startcounting = true;	
		if (Application.isMobilePlatform) {
			StopEveryplayRecording();
		}
	}
	void Update() {

		if (startcounting) {
		
			if (transitionTo != currentAmount) {
			// Each frame closes a damping fraction of the gap, rounded up. From 100 toward 1100
			// with damping 0.1, the steps add 100, then 90, then 81, and rounding up still moves a
			// gap of 1.
			currentAmount += Mathf.CeilToInt ((transitionTo - currentAmount) * damping);
			PlayCashCollectSound();
			}
		
			// The "+" label disappears once the count reaches the target.
			if (transitionTo - currentAmount > 0) {
			GameObject.Find ("GameOver_SpaceOre_Add").GetComponent<UnityEngine.UI.Text>().text = "+ " + AddCommas (transitionTo - currentAmount);
			} else {
			GameObject.Find ("GameOver_SpaceOre_Add").GetComponent<UnityEngine.UI.Text>().text = string.Empty;
			}
		
			if (moneyText != null) {
			moneyText.text = AddCommas (currentAmount);
			}

		}

	}

	private void StopEveryplayRecording() {
		Everyplay.SetMetadata("level", SpawnEnemies.planetLevel);
		Everyplay.SetMetadata("kills", Inventory.killsThisRound);
		print ("Everyplay metadata - Reached level: " + SpawnEnemies.planetLevel + ", Kills this round: " + Inventory.killsThisRound);
		print ("Finished Everyplay recording. [MoneyAddup.cs - StopEveryPlayRecording()]");
		if (Everyplay.IsRecording()) {
			Everyplay.StopRecording();
		}
	}
	
	private void ShowButtons() {
		transform.parent.GetChild(0).gameObject.SetActive(true);
	}
	
	private void PlayCashCollectSound() {
	
			//Play cash sound at that position
			GameObject soundInstance = Instantiate (GlobalVariables.soundobj, transform.position, transform.rotation) as GameObject;
			soundInstance.GetComponent<AudioSource>().clip = cashClip;
			soundInstance.GetComponent<AudioSource>().volume = Random.Range(.2f, .3f);
			soundInstance.GetComponent<AudioSource>().Play();
	
	}

	private string AddCommas (int amount) {
		// Groups thousands with the current culture's separator, so 1234567 becomes 1,234,567 in
		// an English culture. The trailing 0 placeholder makes zero show as 0.
		return	string.Format ("{0:#,###0}", amount);
	}
}
