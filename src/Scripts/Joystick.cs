/*
 * Implements an on-screen touch joystick. A touch that begins within 150 pixels of the home point
 * on both axes claims it and recentres the base there, and the knob then tracks that finger,
 * clamped to maxDistance. When that finger is gone, the base and knob return home and
 * currentPosition, the offset from the centre, drops to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Joystick : MonoBehaviour {

	public int touchID = -1;
	public float maxDistance;
	public Vector2 currentPosition;
	public float touchStart;

	Vector2 originalPosition;
	Vector2 centerPosition;

	void Start () {
		originalPosition = GetComponent<RectTransform>().position;
	}

	void Update () {
		try{
			bool currentTouchLost = true;
			Vector2 touchPosition = new Vector2(0, 0);

			if(Input.touchCount > 0){
				foreach(Touch touch in Input.touches){

					if(touch.phase == TouchPhase.Began){
						Vector2 pos = touch.position;

						// The capture area is a square 300 pixels wide around the home point, not
						// a circle.
						if(Mathf.Abs(pos.x - originalPosition.x) < 150f){
							if(Mathf.Abs(touch.position.y - originalPosition.y) < 150f){
								touchID = touch.fingerId;
								centerPosition = touch.position;
								transform.parent.position = centerPosition;
								touchStart = Time.time;
							}
						}
					}

					// This check comes after the claim, so a finger claimed this frame counts at
					// once.
					if(touchID == touch.fingerId){
						currentTouchLost = false;
						touchPosition = touch.position;
					}

				}
			}

			if(currentTouchLost){
				touchID = -1;
				centerPosition = originalPosition;
				transform.parent.position = originalPosition;
			}
			
			if(touchID != -1){
				currentPosition = (touchPosition - centerPosition);

				float mag = currentPosition.magnitude;
				if(mag > maxDistance){
					// For example, with maxDistance 50, a drag of (60, 80) is clamped to (30, 40).
					currentPosition = currentPosition.normalized * maxDistance;
				}
				
				transform.parent.GetComponent<Image>().color = new Color(0,0,0, 0.2f);
				GetComponent<Image>().color = new Color(1,1,1, 0.6f);
			}else{
				currentPosition = new Vector2(0, 0);
				transform.parent.GetComponent<Image>().color = new Color(0,0,0,0);
				GetComponent<Image>().color = new Color(1,1,1, 0.4f);
			}
			
			GetComponent<RectTransform>().position = (currentPosition + centerPosition);
		}catch{}

	}
}
