using UnityEngine;

/// <summary>
/// Persistent object that survives scene loads and sets up ads and analytics once on start.
/// </summary>
public class GameState : MonoBehaviour {

// Use this for initialization
	void Start () {

		DontDestroyOnLoad (gameObject);
		
	    AdManager.InitializeAdsAnalytics();					
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void onBackPressed() {
	}
}
