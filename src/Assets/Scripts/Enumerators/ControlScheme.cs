/*
 * Names the two input schemes a player can use, tilt and joysticks.
 */
using UnityEngine;

public enum ControlScheme {
	tilt,
	joysticks
}
