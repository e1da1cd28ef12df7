using UnityEngine;
using UnityEngine.UI;

public class Ammo : MonoBehaviour {

	public static int currentClip;
	public static float currentEnergy;

	void Update ()
	{
		//updates current ammo level if it is a laser gun
		if(Shooting.attributes.bulletType==Bullet_Types.laser)
		{
			if(Inventory.activePowerup=="Rapid Fire")
			{
			// Recharge is added once per frame with no time scaling. Rapid Fire doubles it, and
			// the result is capped at 100.
			currentEnergy+=Shooting.attributes.reloadSpeed*2;
			}
			else
			{
				currentEnergy+=Shooting.attributes.reloadSpeed;
			}
			if(currentEnergy>100)
			{
				currentEnergy=100f;
			}

		}
	}
}
