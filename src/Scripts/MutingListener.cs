/*
 * Each frame, sets the global audio volume to zero when save data says muted, and to full
 * otherwise.
 */
using UnityEngine;

public class MutingListener : MonoBehaviour {

	void Update () {
		if(SaveData.Mute){
			AudioListener.volume = 0;
		}else{
			AudioListener.volume = 1;
		}
	}
}
