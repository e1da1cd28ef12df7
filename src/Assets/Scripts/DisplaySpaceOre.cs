using UnityEngine;
using UnityEngine.UI;

public class DisplaySpaceOre : MonoBehaviour {
	private Text taxt;
	public bool hideDollar = false;

	void Start() {
		taxt = GetComponent<Text>();
	}

	void Update() {
		if (!hideDollar) {
			taxt.text = "$" + AddCommas (SaveData.SpaceOre);
		} else {
			taxt.text = AddCommas (SaveData.SpaceOre);
		}
	}

	private string AddCommas(int amount) {
		return string.Format("{0:#,###0}", amount);
	}
}
