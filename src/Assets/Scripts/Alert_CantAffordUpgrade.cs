/*
 * Shows the weapon's sprite and a message that upgrading it to the given level can't be afforded,
 * with the price and current SaveData.SpaceOre balance formatted with thousands separators inside
 * rich-text size and colour tags.
 */
using UnityEngine;
using UnityEngine.UI;

public class Alert_CantAffordUpgrade : MonoBehaviour {
	public void ChangeText(string name, int level, int price, Sprite sprite) {
		transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Image>().sprite = sprite;
		string text = "You can't afford to upgrade your " + name + " to level " + level.ToString () + "!\n\n<size=22>Price:  <color=#FFF>" + AddCommas (price) + " space ore</color></size>\n<size=22>You Have:  <color=#FFF>" + AddCommas (SaveData.SpaceOre) + " space ore</color></size>";
		transform.GetChild(0).GetChild(0).GetChild(3).GetComponent<Text>().text = text;
	}
	
	private string AddCommas(int amount) {
		// Formats with grouped thousands, for example 2500 as 2,500.
		return string.Format("{0:#,###0}", amount);
	}
}
