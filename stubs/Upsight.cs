// Stand-in for the Upsight plugin: no ad or analytics service is reachable here; it logs what it was asked.
using UnityEngine;

public static class Upsight
{
    public static void init(string appToken, string appSecret, string pushSenderId) { Debug.Log("Upsight: init with token " + appToken + " and secret " + appSecret); }

    public static void requestAppOpen() { Debug.Log("Upsight: app open asked"); }

    public static void sendContentRequest(string placement, bool showOverlay, bool animate, object options) { Debug.Log("Upsight: content asked for " + placement); }
}
