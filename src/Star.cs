/*
 * Moves a star down at speed units per second, halts while the game is paused, and destroys it
 * below -MaxY.
 */
using UnityEngine;

public class Star : MonoBehaviour {

public float speed = 800f;

public float MaxY = 500f;

void Start() {

	}


void Update () {
	if(Constant.gameInPauseState) {
	    transform.Translate(Vector3.up * Time.deltaTime * 0f);
	} else {
			transform.Translate(Vector3.down * Time.deltaTime * speed);			
	    	if (transform.position.y < -MaxY) {
	        	Destroy (gameObject);
	    }
	  }
	}	 

  
	void OnTriggerEnter(Collider collider) {
	

	}


}
