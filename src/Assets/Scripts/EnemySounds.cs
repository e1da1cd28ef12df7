/*
 * Holds one clip per enemy sound and plays it through the object's AudioSource. The private Play_
 * methods are reached by name through SendMessage, as EnemyHealth does with Play_Die and
 * EnemyMovements with Play_Jump and Play_Thud. Each call swaps the clip, so a new sound replaces
 * whatever was playing.
 */
using UnityEngine;

public class EnemySounds : MonoBehaviour {

	public AudioClip attack;
	public AudioClip die;
	public AudioClip jump;
	public AudioClip thud;
	public AudioClip shot;
		
	private void Play_Attack() {
		GetComponent<AudioSource>().clip = attack;
		GetComponent<AudioSource>().Play();
	}

	private void Play_Die() {
		GetComponent<AudioSource>().clip = die;
		GetComponent<AudioSource>().Play();
	}

	private void Play_Jump() {
		GetComponent<AudioSource>().clip = jump;
		GetComponent<AudioSource>().Play();
	}

	private void Play_Thud() {
		GetComponent<AudioSource>().clip = thud;
		GetComponent<AudioSource>().Play();
	}

	private void Play_Shot() {
		GetComponent<AudioSource>().clip = shot;
		GetComponent<AudioSource>().Play();
	}

} //class end
