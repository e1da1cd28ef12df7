/*
 * On each unpaused frame where every alien has spawned and none remain alive, calls the level-end
 * routine.
 */
using UnityEngine;

public class EveryFrame : MonoBehaviour {

	void Update () {
		if(!Paused.gamePaused){
			Run_Update();
		}
	}

	void Run_Update () {
		//Level Complete
		if(SpawnEnemies.aliveAliens <= 0 && SpawnEnemies.spawnedAliens == SpawnEnemies.maxAliens){
			StartLevel.End_Level();
		}
	}
}
