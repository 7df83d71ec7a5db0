// Stand-in for the AdMob plugin (GoogleMobileAds.Api): no ad network is reachable here, so no ad is
// ever filled; each call logs what it was asked.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class BannerView
    {
        readonly string adUnitId;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            Debug.Log("AdMob: banner built for " + adUnitId + " at " + position);
        }

        public void LoadAd(AdRequest request) { Debug.Log("AdMob: banner load asked for " + adUnitId); }
        public void Show() { Debug.Log("AdMob: banner show asked"); }
        public void Hide() { Debug.Log("AdMob: banner hide asked"); }
        public void Destroy() { Debug.Log("AdMob: banner destroyed for " + adUnitId); }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;

        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<EventArgs> AdOpened;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { Debug.Log("AdMob: interstitial load asked for " + adUnitId); }
        public bool IsLoaded() { return false; }
        public void Show() { Debug.Log("AdMob: interstitial show asked"); }
        public void Destroy() { Debug.Log("AdMob: interstitial destroyed for " + adUnitId); }
    }
}
