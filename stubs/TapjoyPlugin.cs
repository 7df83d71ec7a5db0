// Stand-in for the Tapjoy plugin: no ad network is reachable here; it logs what it was asked.
using UnityEngine;

public static class TapjoyPlugin
{
    public static void RequestTapjoyConnect(string appId, string secretKey) { Debug.Log("Tapjoy: connect asked for " + appId); }
}
