/*
 * Shows the weapon's sprite and a message that the named weapon is already fully upgraded.
 */
using UnityEngine;
using UnityEngine.UI;

public class Alert_MaxedOut : MonoBehaviour {
	public void ChangeText(string name, Sprite sprite) {
		transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Image>().sprite = sprite;
		string text = "Your " + name + " is already fully upgraded!";
		transform.GetChild(0).GetChild(0).GetChild(3).GetComponent<Text>().text = text;
	}
}
