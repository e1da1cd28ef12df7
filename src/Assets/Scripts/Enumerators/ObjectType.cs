using UnityEngine;

public enum ObjectType {
	spaceOre,
	health,
	rapidFire,
	nuke,
	shield
}
