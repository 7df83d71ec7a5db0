/*
 * Lets the player drag this object once the game has started: a press on its own collider lifts it
 * by YOffset and enables firing, moves keep it under the pointer, and release disables firing and
 * clamps it into the X and Y limits.
 */
using UnityEngine;

public class TouchDrag : TouchHandler {
	Vector3 orignalPosition;
	protected bool isClicked;
	
	public GamePlayer player;
	public float DragPositionOffsetX, DragPositionOffsetY, YOffset=100,YTopLimit=300, XTopLimit=180;
	


	// Use this for initialization
	protected virtual void Start () {
		// Finds the camera by object name; OnTouchStart and OnTouchMoved use it for the ray and
		// the world point.
		cam = GameObject.Find("tk2dCamera").GetComponent<Camera>();
	}
	
	protected override void OnTouchStart (Vector3 tapPositon, ScreenTouchType touchType)
	{
		Ray ray = cam.ScreenPointToRay(tapPositon);
		
		RaycastHit hit;
		
		float maxDistance = 100000000.0f;
		
		// Tests only this object's collider, so presses elsewhere are ignored and isClicked stays
		// false for the whole gesture.
		if (collider.Raycast(ray, out hit, maxDistance) && player.isGameStart) 
		{
			transform.position=new Vector3(transform.position.x,transform.position.y+ YOffset,transform.position.z);
			player.isFireEnable=true;
			orignalPosition=transform.position;
			isClicked=true;
		}
	}

	protected override void OnTouchMoved (Vector3 tapPosition, Vector3 deltaMove, float duration, ScreenTouchType touchType)
	{
		if(isClicked)
		{	player.isFireEnable=true;
			tapPosition=cam.ScreenToWorldPoint(tapPosition);
		
			// Offsets scale with screen size, e.g. DragPositionOffsetY 0.1 on a 1920-high screen
			// adds 192 units above the pointer, plus YOffset.
			transform.position	=	new Vector3(tapPosition.x+DragPositionOffsetX*Screen.width,tapPosition.y+DragPositionOffsetY*Screen.height+ YOffset,transform.position.z);
		}
	}
	protected override void OnTouchEnd (Vector3 tapPosition, float duration, ScreenTouchType touchType)
	{	
		if(isClicked)
		{
			isClicked=false;
			player.isFireEnable=false;
			// Clamping happens only on release, e.g. y 340 becomes 300 with YTopLimit 300.
			if(transform.position.y > YTopLimit)
			{
				transform.position=new Vector3(transform.position.x,YTopLimit,transform.position.z);
			}
			if(transform.position.y < -YTopLimit)
			{
				transform.position=new Vector3(transform.position.x,-YTopLimit,transform.position.z);
			}
			if(transform.position.x > XTopLimit)
			{
				transform.position=new Vector3(XTopLimit,transform.position.y,transform.position.z);
			}
			if(transform.position.x < -XTopLimit)
			{
				transform.position=new Vector3(-XTopLimit,transform.position.y,transform.position.z);
			}
		}
	}
}
