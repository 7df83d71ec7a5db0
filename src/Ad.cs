/*
 * Starts an ad-tracking session when the component starts and subscribes four handlers to the
 * tracker's static module events. OnDestroy unsubscribes them so the events keep no reference to a
 * destroyed component. Only the failure handler acts: if the failed load was not a cache request,
 * it creates and loads a display ad for the section id. The other handlers only log.
 */
using UnityEngine;

public class Ad : MonoBehaviour {


    private static string AFW_API_KEY = "YOUR_APPFIREWORKS_API_KEY";
    private static string LB_INTERSTITIAL_ID = "YOUR_LEADBOLT_SECTION_ID";
    /// <summary>
    /// Set once when the component is created, using integer division before conversion, so a width
    /// of 1081 gives 540, not 540.5.
    /// </summary>
    float xCentre = Screen.width / 2;
    float yCentre = Screen.height / 2;

	// Use this for initialization
	void Start () {

        // The session starts before the handlers are attached; OnDestroy detaches them.
        AppTrackerAndroid.startSession(AFW_API_KEY);
        AppTrackerAndroid.onModuleClosedEvent += onModuleClosedEvent;
        AppTrackerAndroid.onModuleFailedEvent += onModuleFailedEvent;
        AppTrackerAndroid.onModuleLoadedEvent += onModuleLoadedEvent;
        AppTrackerAndroid.onModuleCachedEvent += onModuleCachedEvent;
	}

    void OnDestroy() {
        AppTrackerAndroid.onModuleClosedEvent -= onModuleClosedEvent;
        AppTrackerAndroid.onModuleFailedEvent -= onModuleFailedEvent;
        AppTrackerAndroid.onModuleLoadedEvent -= onModuleLoadedEvent;
        AppTrackerAndroid.onModuleCachedEvent -= onModuleCachedEvent;
    }

    void OnGUI() {


    }

    void onModuleFailedEvent(string placement, string error, bool cache)
    {
        Debug.Log("ModuleFailed - going to load Appfireworks:"+placement+","+error+","+cache);
        // A failed cache request (cache true) is only logged.
        if (!cache)
        {
            AdControllerAndroid.createAdWithSectionId(LB_INTERSTITIAL_ID, AdControllerAndroid.TYPE_DISPLAY);
            AdControllerAndroid.loadAd();
        }

    }
    void onModuleLoadedEvent(string placement)
    {
        Debug.Log("ModuleLoaded - going to load Appfireworks:"+placement);

    }
    void onModuleCachedEvent(string placement)
    {
        Debug.Log("ModuleCached - going to load Appfireworks:"+placement);

    }
    void onModuleClosedEvent(string placement)
    {
        Debug.Log("ModuleClosed - going to load Appfireworks:" + placement);

    }
}
