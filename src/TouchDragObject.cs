/*
 * Logs each active touch every frame, one message per touch describing its phase, finger id and
 * position or movement.
 */
using UnityEngine;

public class TouchDragObject : MonoBehaviour {

	// Update is called once per frame
	
	void Update () {
		int i = Input.touchCount;
		
		if(i > 0)
		{
			// Touches are read by index; fingerId, not the loop index, identifies a finger across
			// frames.
			for(int loop = 0; loop < i; loop++)
			{
				Touch touch = Input.GetTouch(loop);
				
				TouchPhase phase = touch.phase;
				
				switch (phase) 
				{
						case TouchPhase.Began :
							Debug.Log("New touch detected at position "+touch.position +" , index "+touch.fingerId);
							break;
						case TouchPhase.Moved :
							Debug.Log("Touch index "+touch.fingerId+" has moved by "+ touch.deltaPosition);
							break;
						case TouchPhase.Stationary :
							Debug.Log("Touch index "+touch.fingerId+ " is stationary at position "+ touch.position);
							break;
						case TouchPhase.Ended :
							print("Touch index "+touch.fingerId+ " ended at position "+ touch.position);
							break;
						case TouchPhase.Canceled :
							Debug.Log("Touch index "+touch.fingerId+" cancelled");
			            	break;
				
				}
			}
		}
	
	
	}
	void Update1 () {
		// Only with exactly one touch does this log, so the loop runs once.
		if (Input.touchCount ==1){
		 
			
		
			for(int i = 0; i < Input.touchCount; i++)
			{
				Debug.Log("myTouches ___________");
			}	
		}
	}
}
