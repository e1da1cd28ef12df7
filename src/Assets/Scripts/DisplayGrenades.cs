/*
 * Shows SaveData.Grenades on this Text every frame, and in the loadout scene also writes the
 * public price into its first child once at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayGrenades : MonoBehaviour {
	private Text text;
	public int price;

	void Start() {
		text = GetComponent<Text>();
		if (Application.loadedLevelName == "loadout") {
			transform.GetChild(0).GetComponent<Text>().text = price.ToString();
		}
	}
	
	void Update() {
		// An object named Grenades always shows the bare count; any other object shows "N
		// grenades", or nothing when the count is 0 or below.
		if (transform.name == "Grenades") {
			text.text = AddCommas (SaveData.Grenades);
		} else {
			if (SaveData.Grenades > 0) {
				text.text = AddCommas (SaveData.Grenades) + " grenades";
			} else {
				text.text = string.Empty;
			}
		}
	}
	
	private string AddCommas(int amount) {
		return string.Format("{0:#,###0}", amount);
	}
}
