// Stand-in for the Leadbolt (AppTracker) plugin: no ad network is reachable here, so every module
// asked for fails through onModuleFailedEvent; each call logs what it was asked.
using System;
using UnityEngine;

public static class AppTrackerAndroid
{
    public static event Action<string> onModuleClosedEvent;
    public static event Action<string, string, bool> onModuleFailedEvent;
    public static event Action<string> onModuleLoadedEvent;
    public static event Action<string> onModuleCachedEvent;

    public static void startSession(string apiKey) { Debug.Log("Leadbolt: session started for " + apiKey); }

    public static void loadModule(string placement) { Fail("Leadbolt: module asked for ", placement, false); }

    public static void loadModuleToCache(string placement) { Fail("Leadbolt: module caching asked for ", placement, true); }

    static void Fail(string asked, string placement, bool cache)
    {
        Debug.Log(asked + placement);
        if (onModuleFailedEvent != null) onModuleFailedEvent(placement, "no ad network reachable", cache);
    }
}

public static class AdControllerAndroid
{
    public const string TYPE_DISPLAY = "display";

    public static void createAdWithSectionId(string sectionId, string type) { Debug.Log("Leadbolt: " + type + " ad created for " + sectionId); }

    public static void loadAd() { Debug.Log("Leadbolt: ad load asked"); }
}
