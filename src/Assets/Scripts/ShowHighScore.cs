/*
 * Shows SaveData.HighestLevelReached in this Text once at scene start, with the level tinted cyan
 * through rich text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowHighScore : MonoBehaviour
{
	void Start ()
	{
		int score = SaveData.HighestLevelReached;
		
		GetComponent<Text>().text = "Your high score - \n<color=cyan>Level " + score + "</color>";
	}
}
