using UnityEngine;

public class AnimatedCircle : MonoBehaviour {
	public float time=1.7f;
	// Use this for initialization
	void Start () {
		// Swings forever between the start position and local x 165, one way every 1.7 seconds.
		iTween.MoveTo(gameObject, iTween.Hash(
			"name","Car",
			"position", new Vector3(165,0,-1),
			"time", time,
			"easetype", iTween.EaseType.linear,
			"looptype",iTween.LoopType.pingPong,
			"islocal",true,
			"oncomplete", "PauseTween",
			"oncompletetarget", gameObject
			));
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
