/*
 * Holds per-weapon settings as data only: rest transform, selection icon, bullet type and stance,
 * damage ranges, clip size, energy per shot, reload and firing timing, spread, kickback, laser
 * width and sounds. It has no behaviour of its own.
 */
using UnityEngine;

public class GunAttributes : MonoBehaviour {

	public Vector3 originalPosition;
	public Vector3 originalRotation;
	public Vector3 originalScale;

	public Sprite selectionSprite;

	public Bullet_Types bulletType;
	public Stances stance;

	[Header("Shooting Attributes")]
	public int bulletsPerShot;
	public int minDamage;
	public int maxDamage;

	public int initialMinDamage;
	public int initialMaxDamage;

	public int clipSize;

	public float energyPerShot;
	public float reloadSpeed;

	public float timeBetweenShots;
	public float accuracyCone;
	public float kickBack;
	public float laserWidth;

	public AudioClip gunshotSound;
	public AudioClip reloadSound;

	void Start () {
	
	}
}
