/*
 * Clears the alert text once keepAlertsTime seconds have passed since timeOfLastAlert, so code
 * that shows an alert must refresh that time.
 */
using UnityEngine;
using UnityEngine.UI;

public class HideAlert : MonoBehaviour {

	public float timeOfLastAlert;
	public float keepAlertsTime = 3;

	void Update () {
		if(Time.time - timeOfLastAlert > keepAlertsTime){
			GetComponent<Text>().text = string.Empty;
		}
	}
}
