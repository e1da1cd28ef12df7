/*
 * Each frame, enables this UI element while Paused.aboutToExit is set and disables it otherwise.
 * It tries an Image first; if that access throws, for example when no Image is attached, it uses a
 * Text instead.
 */
using UnityEngine;

public class ShowRedGlow : MonoBehaviour 
{
	void Update()
	{
		if(Paused.aboutToExit)
		{
			try
			{
				GetComponent<UnityEngine.UI.Image>().enabled = true;
			}
			catch
			{
				GetComponent<UnityEngine.UI.Text>().enabled = true;
			}
		}
		else
		{
			try
			{
				GetComponent<UnityEngine.UI.Image>().enabled = false;
			}
			catch
			{
				GetComponent<UnityEngine.UI.Text>().enabled = false;
			}
		}
	}
}
