/*
 * Writes a message saying a grenade can't be bought into this panel's text child, showing the
 * fixed 15 space ore price beside the current SaveData.SpaceOre balance.
 */
using UnityEngine;
using UnityEngine.UI;

public class Alert_CantAffordGrenade : MonoBehaviour {
	public void ChangeText() {
		string text = string.Format("You can't afford to purchase a Grenade!\n\n<size=22>Price:  <color=#FFF>15 space ore</color></size>\n<size=22>You Have:  <color=#FFF>" + AddCommas(SaveData.SpaceOre) + " space ore</color></size>");
		transform.GetChild(0).GetChild(0).GetChild(2).GetComponent<Text>().text = text;
	}

	private string AddCommas(int amount) {
		// The #,###0 pattern groups thousands with the culture's separator, so 1234567 becomes
		// 1,234,567, and the final 0 makes zero print as 0.
		return string.Format("{0:#,###0}", amount);
	}
}
