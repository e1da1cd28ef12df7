/*
 * Each frame, unless newMenu is set, places this UI element vertically according to
 * MainMenuBottomAd.loadedAd and tints the Ad_BG image. With an ad loaded, the element's anchors
 * span 0.22 to 0.34 of the parent's height and Ad_BG is faint white. Otherwise they span 0.02 to
 * 0.14 and Ad_BG is fully transparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveOutOfBottomAdsWay : MonoBehaviour 
{
	public bool newMenu = false;


	void Update () 
	{
		if(newMenu)
		{
		}
		else if(MainMenuBottomAd.loadedAd)
		{
			// Only the y anchors change; the x values are copied from the current anchors.
			transform.GetComponent<RectTransform>().anchorMin = new Vector2(transform.GetComponent<RectTransform>().anchorMin.x, 0.22f);
			transform.GetComponent<RectTransform>().anchorMax = new Vector2(transform.GetComponent<RectTransform>().anchorMax.x, 0.34f);
		
			GameObject.Find("Ad_BG").GetComponent<Image>().color = new Color(1, 1, 1, 0.1f);
		}
		else
		{
			transform.GetComponent<RectTransform>().anchorMin = new Vector2(transform.GetComponent<RectTransform>().anchorMin.x, 0.02f);
			transform.GetComponent<RectTransform>().anchorMax = new Vector2(transform.GetComponent<RectTransform>().anchorMax.x, 0.14f);
		
			GameObject.Find("Ad_BG").GetComponent<Image>().color = new Color(0, 0, 0, 0);
		}
	}
}
