/*
 * Drops a tombstone straight down under GlobalVariables.gravity. At groundY it snaps to z -3 and
 * bounces back at half its speed. Any exception during a frame is printed instead of propagating.
 */
using UnityEngine;

public class Tombstone : MonoBehaviour {
	public float groundY;
	public float velocity;
	
void Update () {
    try
    {
        if(transform.position.y > groundY) {
	        velocity -= GlobalVariables.gravity;
        }
	    
	    transform.Translate(new Vector3(0.0f, velocity, 0.0f));

        // Halving the reversed velocity makes each bounce smaller, so the tombstone comes to rest
        // on the ground.
        if(transform.position.y < groundY) {
	        transform.position = new Vector3(transform.position.x, groundY, -3);
	        velocity = -velocity/2.0f;
        }
    }
    catch(System.Exception e)
    {
    	print("ERROR: Tombstone.cs - Update() - " + e.ToString());
    }
	}
}
