using UnityEngine;

public class UIRotate : MonoBehaviour {
	public float speed=10;
	
	// Update is called once per frame
	void Update () {
		// Time.deltaTime makes speed degrees per second on z, e.g. 10 gives a full turn in 36
		// seconds.
		transform.Rotate(0,0,speed*Time.deltaTime);
	}
}
