/*
 * Converts the held state of mouse button 0, read each LateUpdate, into gesture callbacks:
 * OnTouchStart on the first pressed frame, a long-press check plus OnTouchMoved on every following
 * held frame, and OnTouchEnd followed by a state reset on the first frame the button is up. Its
 * helpers use cam to turn a screen point into a world point or into the objects hit under it.
 */
using UnityEngine;

public abstract class TouchHandlerLeft : MonoBehaviour {
	
	#region Enums
	public enum ScreenTouchType{TouchNormal = 0,TouchLong};
	#endregion
	

	
	#region Abstract Functions
	//Subclasses need to implement these functions
	protected abstract void OnTouchStart(Vector3 tapPositon,ScreenTouchType touchType);
	protected abstract void OnTouchMoved(Vector3 tapPosition,Vector3 deltaMove,float duration,ScreenTouchType touchType);
	protected abstract void OnTouchEnd(Vector3 tapPosition,float duration,ScreenTouchType touchType);
	#endregion
	
	#region Vars
	
	/// <summary>
	/// While a gesture is open, held frames are treated as moves, not new starts.
	/// </summary>
	private bool touchStarted = false;
	private bool touchIsMoving = false;
	private bool touchEnded = false;
	
	private float touchStartTime = 0;
	private float duration = 0;
	
	Vector3 initialMousePos = Vector3.zero;
	Vector3 currMousePos = Vector3.zero;
	Vector3 prevMousePos = Vector3.zero;
	Vector3 deltaMove = Vector3.zero;
	
	[SerializeField] protected Camera cam;
	
	public bool isTouchMovedConstantlyCalled = false;
	
	private ScreenTouchType touchType = ScreenTouchType.TouchNormal;
	
	/// <summary>
	/// With the default of 0 the time condition is met at once, so only distance decides a long
	/// press.
	/// </summary>
	[SerializeField] protected float touchLongTriggTime;
	[SerializeField] protected float touchLongSensitivity = 20.0f;
	private bool touchLongIsDone = false;
	
	#endregion
	
	#region Property
	
	public ScreenTouchType TouchType
	{
		get{return touchType;}
		set{touchType = value;}
	}
	
	public Camera Cam
	{
		get{return cam;}
		set{cam = value;}
	}
	
	public bool IsTouchMovedConstantlyCalled
	{
		get{return isTouchMovedConstantlyCalled;}
		set{isTouchMovedConstantlyCalled = value;}
	}
	
	#endregion
	
	#region VirtualFunctions
	//Optional Functions available by using override keyword
	protected virtual void OnTouchLong()
	{
		
	}
	#endregion
	
	#region PublicFunctions
	
	//Returns the World Position of the Given Screen Position
	public Vector3 ConvertScreenToWorld(Vector3 tapPosition)
	{	
		return cam.ScreenToWorldPoint(tapPosition);
	}
	
	public GameObject GetTouchedGameObj(Vector3 tapPosition)
	{
		if(cam != null)
		{
			RaycastHit hit;
			// Casts as far as the camera's far plane and returns the first object hit, or null
			// without a camera or a hit.
			if(Physics.Raycast(cam.ScreenPointToRay(tapPosition),out hit,cam.far))
			{
				return hit.transform.gameObject;
			}
			else
			{
				return null;
			}
		}
		return null;
	}
	
	public GameObject[] GetTouchedGameObjs(Vector3 tapPosition)
	{
		if(cam != null)
		{
			RaycastHit[] hit = Physics.RaycastAll(cam.ScreenPointToRay(tapPosition),cam.far);
			if(hit.Length > 0)
			{
				GameObject[] gos = new GameObject[hit.Length];
				
				for(int i = 0; i < hit.Length; i++)
				{
					gos[i] = hit[i].transform.gameObject;
				}
				return gos;
			}
			else
			{
				// Callers get null, not an empty array, when the ray hits nothing.
				return null;
			}
		}
		return null;
	}
	
	#endregion
	
	private void LateUpdate()
	{
		currMousePos = Input.mousePosition;
		
		duration = Time.time - touchStartTime;
		// Relies on prevMousePos from the last held frame; on a start frame it is unused.
		deltaMove = currMousePos - prevMousePos;
		
		if(Input.GetMouseButton(0) && !touchStarted)
		{
			currMousePos = Input.mousePosition;
			
			touchStarted = true;
			
			// The press point becomes the reference for both the first delta and the long-press
			// distance.
			prevMousePos = currMousePos;
			initialMousePos = currMousePos;
			
			touchStartTime = Time.time;
			
			//Send Touch Event
			OnTouchStart(currMousePos,touchType);
		}
		else if(Input.GetMouseButton(0) && touchStarted)
		{
			touchIsMoving = true;
			
			SetTouchTypeAndTriggerEvent();
			
			prevMousePos = currMousePos;
			
			if(isTouchMovedConstantlyCalled)
			{
				OnTouchMoved(currMousePos,deltaMove,duration,touchType);
			}
			else
			{
				// Skips frames with no pointer movement unless isTouchMovedConstantlyCalled is
				// set.
				if(deltaMove != Vector3.zero)
				{
					OnTouchMoved(currMousePos,deltaMove,duration,touchType);
				}
			}
			
		}
		else if(!Input.GetMouseButton(0))
		{
			//Touch ended
			if(touchStarted || touchIsMoving)
			{
				// OnTouchEnd runs before the reset, so the handler still receives TouchLong after a
				// long press.
				OnTouchEnd(currMousePos, duration,touchType);
				ResetAllVarOnTouchEnd();
			}
		}
	}
	
	private void SetTouchTypeAndTriggerEvent()
	{
		// Example: with touchLongSensitivity 20 and touchLongTriggTime 1, holding 1.2 s within 15
		// pixels of the press point switches the type to TouchLong and fires OnTouchLong once.
		float movedTo = Vector3.Distance(initialMousePos, currMousePos);
		
		if(!touchLongIsDone &&
		   movedTo <= touchLongSensitivity &&
		   duration >= touchLongTriggTime)
		{
			touchType = ScreenTouchType.TouchLong;
			
			OnTouchLong();
			touchLongIsDone = true;
		}
	}
	
	private void ResetAllVarOnTouchEnd()
	{
		touchStarted = false;
		touchIsMoving = false;
		touchLongIsDone = false;
		
		// Later gestures start as TouchNormal again.
		touchType = ScreenTouchType.TouchNormal;
		prevMousePos = Vector3.zero;
		
		initialMousePos = Vector3.zero;
	}
}
