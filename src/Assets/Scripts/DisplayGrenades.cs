using UnityEngine;
using UnityEngine.UI;

public class DisplayGrenades : MonoBehaviour {
	private Text taxt;
	public int price;

	void Start() {
		taxt = GetComponent<Text>();
		if (Application.loadedLevelName == "loadout") {
			transform.GetChild(0).GetComponent<Text>().text = price.ToString();
		}
	}
	
	void Update() {
		if (transform.name == "Grenades") {
			taxt.text = AddCommas (SaveData.Grenades);
		} else {
			if (SaveData.Grenades > 0) {
				taxt.text = AddCommas (SaveData.Grenades) + " grenades";
			} else {
				taxt.text = string.Empty;
			}
		}
	}
	
	private string AddCommas(int amount) {
		return string.Format("{0:#,###0}", amount);
	}
}
