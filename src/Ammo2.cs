/*
 * Refills laser energy for both weapon slots every frame and raises or clears the reload flags in
 * Shooting. Energy is capped at 100, the slot not in hand refills at half rate, and Rapid Fire
 * doubles the rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ammo2 : MonoBehaviour
{
	public static int currentClip_1;
	public static int currentClip_2;
	
	public static float currentEnergy_1;
	public static float currentEnergy_2;


	void Update ()
	{
	    //updates current ammo level if it is a laser gun
		if(Inventory.slot1.GetComponent<GunAttributes>().bulletType==Bullet_Types.laser)
		{
		    float reload = 0f;
			if(Inventory.activePowerup=="Rapid Fire")
			{
			reload=Inventory.slot1.GetComponent<GunAttributes>().reloadSpeed*2;
			}
			else
			{
				reload=Inventory.slot1.GetComponent<GunAttributes>().reloadSpeed;
			}
			// Example: a reloadSpeed of 0.5 with Rapid Fire while slot 2 is held gives slot 1
			// 0.5*2/2 = 0.5 per frame.
			if(Inventory.slot==2)
			{
				reload/=2;
			}
			
			currentEnergy_1+=reload;
			if(currentEnergy_1>100)
			{
				currentEnergy_1=100f;
			}
		}
		if(Inventory.slot2!=null && SaveData.Slot2Name!=string.Empty && SaveData.Slot2Name!=null && Inventory.slot2.GetComponent<GunAttributes>().bulletType==Bullet_Types.laser)
		{
			float reload = 0f;
			if(Inventory.activePowerup=="Rapid Fire")
			{
			reload=Inventory.slot2.GetComponent<GunAttributes>().reloadSpeed*2;
			}
			else
			{
				reload=Inventory.slot2.GetComponent<GunAttributes>().reloadSpeed;
			}
			if(Inventory.slot==1)
			{
				reload/=2;
			}
			currentEnergy_2+=reload;
			if(currentEnergy_2>100)
			{
				currentEnergy_2=100f;
			}
		}
	
		if(currentClip_1<=0)
		{
			Shooting.reloading_1=true;
		}
		if(currentClip_2<=0)
		{
			Shooting.reloading_2=true;
		}

		// A laser in hand is never left flagged as reloading: a flag set above from an empty clip
		// count is cleared for the active slot.
		if(Shooting.attributes.bulletType==Bullet_Types.laser)
		{
			if(Inventory.slot==1)
			{
				Shooting.reloading_1=false;
			}
			else
			{
			    Shooting.reloading_2=false;
			}
		}
	}
}
