/*
 * Spawns an explosion effect sized to the radius, shakes the camera, and damages each enemy-tagged
 * collider in the circle according to how close it is horizontally. Every damaging hit also spawns
 * a floating red damage number on the HUD. Killing the boss adds to the saved boss kills and, on
 * mobile with a signed-in user, reports an achievement.
 */
using UnityEngine;
using UnityEngine.UI;

public class Explode : MonoBehaviour {

	public static void Explosion(Vector3 position, float radius, float damage){
		GameObject explosion = Instantiate(GlobalVariables.explosion, position, Quaternion.Euler(Vector3.right)) as GameObject;
		// The scale is the radius divided by 3.5, so a radius of 7 doubles the effect's size.
		explosion.transform.localScale = new Vector3(radius/3.5f, radius/3.5f, 1);

		// Bigger blasts play louder: a radius of 5 gives a volume of 0.65.
		explosion.GetComponent<AudioSource>().volume = (radius/10)+0.15f;

		CameraShake.Shake(1f);

		Collider2D[] cols = Physics2D.OverlapCircleAll(position, radius);
		foreach(Collider2D col in cols){
			Vector3 pos = col.transform.position;

			float distX = Mathf.Abs(pos.x - position.x);

			if(col.tag == "Enemy" && distX <= radius){
				// Falloff uses only the X distance: with radius 4, damage 100 and an enemy 1 unit
				// away, distPercent is 0.75 and dmg is 75.
				float distPercent = (radius - distX)/radius;
				int dmg = Mathf.FloorToInt(damage*distPercent);

				if(dmg > 0){
					col.GetComponent<EnemyHealth>().health -= dmg;

					// The kill counts only when this hit takes health from above zero to zero or
					// below, so an enemy that was already dead is not counted again.
					if(col.GetComponent<EnemyHealth>().health <= 0 && col.GetComponent<EnemyHealth>().health + dmg > 0){ //Enemy died
						if(col.transform.name == "Enemy_Boss(Clone)"){
							SaveData.BossKills += 1;

							if(Social.localUser.authenticated && Application.isMobilePlatform){
								Social.ReportProgress ("achievement_killboss", 100.0f, (bool result) => {
									if(result){
										print("Submitted achievement: Killed a Boss");
									}else{
										print("Failed submission: Killed a Boss");
									}
								});
							}
						}
					}

					Vector3 rawScreenLocation = GameObject.Find("mainCamera").GetComponent<Camera>().WorldToScreenPoint(new Vector3(col.transform.position.x, col.transform.position.y, -3));
					// The hit's screen position is jittered by -15 to 14 pixels on each axis, so
					// numbers from the same spot don't stack exactly.
					Vector3 screenLocation = new Vector3(rawScreenLocation.x + Random.Range(-15,15), rawScreenLocation.y + Random.Range(-15,15), 0);

					GameObject particleText = Instantiate(GlobalVariables.particleText, screenLocation, Quaternion.Euler(Vector3.right)) as GameObject;
					particleText.transform.SetParent(GameObject.Find("Text_HUD").transform, true);
					particleText.transform.SetAsLastSibling();

					particleText.GetComponent<Text>().text = "-" + dmg.ToString();
					particleText.GetComponent<Text>().color = new Color(0.95f, 0, 0);
				}
			}
		}
	}
}
