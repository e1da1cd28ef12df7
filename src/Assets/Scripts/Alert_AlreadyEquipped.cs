/*
 * Puts a weapon's sprite and an already-equipped message into fixed children of this panel; the
 * slot shown is 3 - slot, so slot 1 reads as Slot 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class Alert_AlreadyEquipped : MonoBehaviour {
	public void ChangeText(string name, Sprite sprite, int slot) {
		transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Image>().sprite = sprite;
		string text = name + " is already equipped in\nSlot " + (3 - slot).ToString () + ".";
		transform.GetChild(0).GetChild(0).GetChild(3).GetComponent<Text>().text = text;
	}
}
