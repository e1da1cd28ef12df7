/*
 * Enumerates five object kinds: ore, health, rapid fire, nuke and shield.
 */
using UnityEngine;

public enum ObjectType {
	ore,
	health,
	rapidFire,
	nuke,
	shield
}
