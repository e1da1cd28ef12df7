/*
 * Spawns enemies around the player and keeps the level's spawn state in static fields that other
 * scripts read and change. EnemyHealth decrements aliveAliens on each death, and the is*_Enabled
 * flags and boss values decide what can appear. Start resets all of it to level-one defaults.
 * Run_Update spawns one enemy per interval until maxAliens have been spawned in total, and holds
 * off while mostAliensAllowedAtOnce are alive.
 */
using UnityEngine;

public class SpawnEnemies : MonoBehaviour {
	
	/// <summary>
	/// Each flag unlocks one enemy type; while a flag is off, its roll spawns a Basic enemy
	/// instead.
	/// </summary>
	public static bool isBug_Enabled = false;
	public static bool isQuick_Enabled = false;
	public static bool isUFO_Enabled = false;
	public static bool isGiant_Enabled = false;
	public static bool isGunslinger_Enabled = false;
	public static bool isBoss_Enabled = false;
	
	public static int planetLevel = 1;
	public static int maxAliens = 15;
	public static int spawnedAliens = 0;
	public static int aliveAliens = 0;
	public static int bossHealth = 500;
	public static int bossDamage = 5;
	public static int bossMax = 1;
	public static int bossSpawned = 0;
	public static float timeOfLastSpawn = -100;
	
	public GameObject Basic;
	public GameObject Bug;
	public GameObject Quick;
	public GameObject UFO;
	public GameObject Giant;
	public GameObject Gunslinger;
	public GameObject Boss;
	public float secondsBetweenSpawn;
	public float minSpawnDistance;
	public float maxSpawnDistance;
	public int mostAliensAllowedAtOnce;
	
	void Start() {
		
		planetLevel = 1;
		bossMax = 1;
		bossDamage = 5;
		bossSpawned = 0;
		bossHealth = 500;
		isBoss_Enabled = false;
		isBug_Enabled = false;
		isGiant_Enabled = false;
		isGunslinger_Enabled = false;
		isQuick_Enabled = false;
		isUFO_Enabled = false;
		maxAliens = 15;
		spawnedAliens = 0;
		timeOfLastSpawn = -100;
		spawnedAliens = 0;
		aliveAliens = 0;
		
		print ("Started level " + planetLevel + ". There are " + maxAliens + " aliens this level.");
		
	}

	void Update () {
			
		if (!Paused.gamePaused && PlayerHealth.health > 0) {
			Run_Update();
		}

	}
	
	void Run_Update () {

		//Testing shortcuts
		if (Input.GetKeyDown ("u")) StartLevel.End_Level();
		if (Input.GetKeyDown ("i")) SaveData.SpaceOre += 1000;

		//If applicable, spawn enemies
		if (Time.time - timeOfLastSpawn >= secondsBetweenSpawn && spawnedAliens < maxAliens && aliveAliens < mostAliensAllowedAtOnce) {
			
			//Choose who to spawn
			int enemyType = Random.Range(1,8);
			
			// Random.Range(1,8) yields 1 to 7 with equal odds, so each unlocked type gets about a
			// seventh of the spawns. With nothing unlocked, every roll yields Basic.
			switch (enemyType) {
				
			case 1:
				Spawn (Basic);
				break;
			case 2:
				if (isQuick_Enabled) 
					Spawn (Quick);
				else 
					Spawn (Basic);
				break;
			case 3:
				if (isUFO_Enabled)
					Spawn (UFO);
				else 
					Spawn (Basic);
				break;
			case 4:
				if (isGiant_Enabled)
					Spawn (Giant);
				else
					Spawn (Basic);
				break;
			case 5:
				if (isBug_Enabled) 
					Spawn (Bug);
				else 
					Spawn (Basic);
				break;
			case 6:
				// bossSpawned caps bosses at bossMax per level; once the cap is reached, a roll of
				// 6 falls back to Basic.
				if (isBoss_Enabled && bossSpawned < bossMax) {
					Spawn (Boss);
					bossSpawned++;
				}
				else 
					Spawn (Basic);
				break;
			case 7:
				if (isGunslinger_Enabled)
					Spawn (Gunslinger);
				else
					Spawn (Basic);
				break;
			} //end switch
			
			//Update spawn and alive counters
			spawnedAliens++;
			// aliveAliens rises here and falls in EnemyHealth.Die, and the at-once limit above
			// compares against it.
			aliveAliens++;
			
			timeOfLastSpawn = Time.time;
			
		} //end if
		
	} //end of function
	
	private void Spawn(GameObject enemy) {
		
		// The enemy goes left or right of the player with equal odds, between minSpawnDistance and
		// maxSpawnDistance away. For example, with the player at x 10, min 5 and max 15, it spawns
		// at x -5 to 5 or at x 15 to 25.
		float spawnX = Movement.location.x;
		float randomX;
		
		//Determine side of map to spawn enemy
		if (Random.Range(0, 2) == 0) 
			randomX = Random.Range (spawnX - maxSpawnDistance, spawnX - minSpawnDistance);
		else 
			randomX = Random.Range (spawnX + minSpawnDistance, spawnX + maxSpawnDistance);	
		
		//Spawn enemy
		float spawnY = enemy.GetComponent<EnemyMovements>().groundY;
		// The height comes from the prefab's own groundY, so grounded enemies start on their
		// floor.
		Vector3 spawnPoint = new Vector3 (randomX, spawnY, -3f);
		GameObject enemyInstance = Instantiate(enemy, spawnPoint, Movement.player.transform.rotation) as GameObject;
		enemyInstance.transform.parent = GameObject.Find ("Enemies").transform;
		
		//Assign boss
		if (enemyInstance.name == "Enemy_Boss(Clone)") {
			// Instantiated objects get the "(Clone)" suffix, so this matches boss instances and
			// replaces their prefab health, max health and damage with the static boss values.
			enemyInstance.GetComponent<EnemyHealth>().health = bossHealth;
			enemyInstance.GetComponent<EnemyHealth>().maxHealth = bossHealth;
			enemyInstance.GetComponent<EnemyHealth>().damage = bossDamage;
		}
		
	} //end of function

} //end of class
