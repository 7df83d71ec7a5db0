/*
 * Keeps an Upsight session across scenes: initializes it with the Android token and secret set in
 * the Inspector, reports an app open at start and on every resume, and requests content for named
 * placements.
 */
using UnityEngine;


public class UpsightAdmanager : MonoBehaviour {

        public string androidAppToken;
        public string androidAppSecret;
        public string iosAppToken;
        public string iosAppSecret;
	void Start () 
	{
		 DontDestroyOnLoad(gameObject);
    	Upsight.init(androidAppToken, androidAppSecret, null);
        Upsight.requestAppOpen();
	}
	
	public void SendContentRequest(string placement)
	{
        Upsight.sendContentRequest(placement, true, true, null);
		Debug.Log("+++++++++++++++++++++++++++++++++++++ showing UpSight Placement : " + placement);
	}
	void OnApplicationPause(bool pauseStatus)
	{
		if(!pauseStatus){
		Upsight.requestAppOpen();
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
