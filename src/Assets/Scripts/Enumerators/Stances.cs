/*
 * Enumerates four stances: three firearm types plus a sword.
 */
using UnityEngine;

public enum Stances{
	handgun,
	heavy,
	RPG,
	sword
}
