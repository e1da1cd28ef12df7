/*
 * Deactivates its own GameObject in Awake, so the object starts hidden when its scene loads.
 */
using UnityEngine;

public class DisableRightAway : MonoBehaviour
{
	void Awake()
	{
		gameObject.SetActive(false);
	}
}
