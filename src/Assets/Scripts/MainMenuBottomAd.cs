/*
 * Holds the shared static loadedAd flag that MoveOutOfBottomAdsWay reads to place its element;
 * Start does nothing.
 */
using UnityEngine;

public class MainMenuBottomAd : MonoBehaviour
{
	public static bool loadedAd;
	
	void Start ()
	{
	}
}
