/*
 * Each frame, shows the SaveData.SpaceOre balance with thousands separators on this Text, prefixed
 * with $ unless hideDollar is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplaySpaceOre : MonoBehaviour {
	private Text text;
	public bool hideDollar = false;

	void Start() {
		text = GetComponent<Text>();
	}

	void Update() {
		if (!hideDollar) {
			text.text = "$" + AddCommas (SaveData.SpaceOre);
		} else {
			text.text = AddCommas (SaveData.SpaceOre);
		}
	}

	private string AddCommas(int amount) {
		return string.Format("{0:#,###0}", amount);
	}
}
