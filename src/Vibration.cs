/*
 * Wobbles the object around its z axis: Start tilts it 5 degrees, then every 11 frames z swings by
 * 10, alternating between start+5 and start-5.
 */
using UnityEngine;

public class Vibration : MonoBehaviour {
	bool rotateRight;
	float zValue,time;
    float delayTime=10;

	// Use this for initialization
	void Start () 
	{
		zValue=gameObject.transform.localEulerAngles.z;
		zValue=zValue+5;
		transform.localEulerAngles	=	new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,zValue );
	}
	
	// Update is called once per frame
	void Update () 
	{
		// time counts frames, not seconds, so the swing rate depends on frame rate.
		time=time+1;
		if (time>delayTime) {
			time=0;
			if (rotateRight)
			{
				rotateRight=false;
				zValue=zValue+10;
			}
			else
			{
				zValue=zValue-10;
				rotateRight=true;
			}
		}
		transform.localEulerAngles	=	new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,zValue );
	}
}
