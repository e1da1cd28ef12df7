/*
 * Lists the projectile kinds a weapon can fire; laser switches the ammo bar to energy.
 */
using UnityEngine;

public enum Bullet_Types {
	bullet,
	laser,
	rocket
}
