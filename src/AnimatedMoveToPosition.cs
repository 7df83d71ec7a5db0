using UnityEngine;
using System.Collections;

public class AnimatedMoveToPosition : MonoBehaviour {
	public Vector3 positionTarget;
	Vector3 positionOrignal;
	public bool shouldResetOnDisable;
	public float time=1f;
	public float delay=0.1f;
	public bool shouldAnimate=true;
	public iTween.EaseType easetype=iTween.EaseType.linear;
	// Use this for initialization
	void Awake () {
		// Captured in Awake, before the first OnEnable, so a reset goes back to the position set
		// in the scene.
		positionOrignal=transform.localPosition;
	}
	
	void OnEnable() {
		if (shouldAnimate){
			// The delay gives the object a moment before the move starts.
			StartCoroutine(startAfterDelay());
			
		}else{
			if (shouldResetOnDisable){
				transform.localPosition=positionTarget;
			}
		}
		
	}
	void OnDisable(){
		if (shouldResetOnDisable){
			StopAllCoroutines();
			iTween.Stop(gameObject);
			// The delayed start and iTween are stopped first so neither can move the object again
			// after the reset.
			transform.localPosition=positionOrignal;
		}
		
	}
	IEnumerator startAfterDelay(){
		yield return new WaitForSeconds( delay );
		iTween.MoveTo(gameObject, iTween.Hash(
			"position", positionTarget,
			"time", time,
			"islocal",true,
			"easetype", easetype
			));
	}
}
