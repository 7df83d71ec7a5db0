/*
 * Starts an endless linear iTween that moves this object 960 units down in local space every 4
 * seconds, then restarts from the start.
 */
using UnityEngine;
using System.Collections;

public class CustomMover : MonoBehaviour {

	private GameObject[] childRows;
	
	void Start () {
		StartCoroutine(move());
	
	}

	IEnumerator move(){

	  iTween.MoveTo(gameObject, iTween.Hash(
			"position", new Vector3(transform.localPosition.x,transform.localPosition.y-960,transform.localPosition.z),
			"time", 4f,
			"easetype", iTween.EaseType.linear,
			"looptype",iTween.LoopType.loop,
		 	"islocal",true
		 ));
		
		yield return new WaitForSeconds(0f);
	}

}
