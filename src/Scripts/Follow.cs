/*
 * Each frame, eases this object toward a target transform on the chosen axes by a damping fraction
 * of the gap, then adds fixed offsets.
 */
using UnityEngine;

public class Follow : MonoBehaviour {

	public Transform followObject;

	public bool followX;
	public bool followY;
	public bool followZ;

	public float damping;

	public float offsetX;
	public float offsetY;
	public float offsetZ;

	void Update () {

		float x = transform.position.x;
		float y = transform.position.y;
		float z = transform.position.z;

		try{

			if(followX){
				float diffX = followObject.position.x - transform.position.x;
				float moveX = diffX*damping;

				x = transform.position.x + moveX;
			}

			if(followY){
				float diffY = followObject.position.y - transform.position.y;
				float moveY = diffY*damping;

				y = transform.position.y + moveY;
			}

			if(followZ){
				float diffZ = followObject.position.z - transform.position.z;
				float moveZ = diffZ*damping;

				z = transform.position.z + moveZ;
			}

			// The offsets are added on every axis, followed or not, so on an axis that is not
			// followed the object shifts by its offset every frame.
			transform.position = new Vector3(x+offsetX, y+offsetY, z+offsetZ);

		}catch{
			followObject = null;
			transform.position = new Vector3(0, -50, 0);
		}
	}
}
