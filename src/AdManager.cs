using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class AdManager
{

    public const int P_ANDROID = 0;
    public const int P_AMAZON = 1;
    public const int PLATFORM = P_ANDROID;
    public const string TAPJOY_APP_ID = "YOUR_TAPJOY_APP_ID";
    public const string TAPJOY_APP_SECRET_KEY = "YOUR_TAPJOY_SECRET_KEY";
    public const string CB_APPID = "YOUR_CHARTBOOST_APP_ID";
    public const string CB_APPSIGNATURE = "YOUR_CHARTBOOST_APP_SIGNATURE";
    public const string PH_GAMELAUNCH = "game_launch";
    public const string PH_GAMERESUME = "game_resume";
    public const string PH_GAMEMAINMENU = "main_menu";
    public const string PH_GAMELEVELCOMPLETE = "level_complete";
    public const string PH_STOREOPEN = "store_open";
    public const string TAG_MOPUB = "mopub";
	public const string AdMob_BannerAd = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
	public const string AdMob_AllInterstitial = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
    public const string ADMOB_PUBID = "YOUR_ADMOB_PUBLISHER_ID";
    static BannerView bannerView;
    static InterstitialAd interstitial;
    public static bool isAdmobCalled;
    public static bool isBannerLoaded;

    #region FIELDS
    #if UNITY_ANDROID
    public static bool Islaunched = false;

    #endif
    #endregion

    #region PUBLIC_METHODS
    static void initTapJoy ()
    {
        if (!AdsRemoved) {
            TapjoyPlugin.RequestTapjoyConnect (TAPJOY_APP_ID, TAPJOY_APP_SECRET_KEY);
        }
    }

    static void cacheChartBoost ()
    {
    }

    static void showChartBoost ()
    {
    }

    static public void ShowPHContent (string tag)
    {
        if (!AdsRemoved) {
            Debug.Log ("showing PH tag : " + tag);
            upSightAdmanager.SendContentRequest (tag);
        }
    }

    #endregion

    #region PROPERTIES

    static public UpsightAdmanager upSightAdmanager {
        get {
            return GameObject.FindGameObjectWithTag ("UpsightManager").GetComponent<UpsightAdmanager> ();
        }
    }

    static public bool AdsRemoved {
        get {
            return false;
        }
        set {
            
        }
    }
		
    #endregion

    #region ADMOB
    public static void RequestAdmobBanner()
    {
		if (!AdsRemoved) {
	         	if (bannerView != null) bannerView.Destroy();
	         	bannerView = new BannerView(AdMob_BannerAd, AdSize.Banner,AdPosition.Top);
	            AdRequest request = new AdRequest.Builder().Build();
	            bannerView.LoadAd(request);
	        }
	    }
    public static void ShowAdmobBanner()
    {
		if (!AdsRemoved && bannerView != null) {
            Debug.Log("BannerShow");
               bannerView.Show();
		}
    }
    public static void HideAdmobBanner()
    {
        bannerView.Hide();
    }


    public static void loadBanner()
    {
        if (!AdsRemoved)
        {
            try
            {
                isBannerLoaded = true;
                RequestAdmobBanner();
            }
            catch
            {
            }
        }
    }

	public static void showAdmob()
	{
        Debug.Log("Constants,adsremoves");
        Debug.Log(AdsRemoved );
        if (!AdsRemoved) {
            try
            {
                ShowAdmobBanner();
            }
            catch { }
		}
	}

    public static void hideAdmob()
    {
        try
        {
            HideAdmobBanner();
        }
        catch
        {
        }
    }



	static void RequestAdMobInterstitial()
	{
       if (interstitial != null) interstitial.Destroy();
       interstitial = new InterstitialAd(AdMob_AllInterstitial);
       interstitial.AdFailedToLoad += AdFailedToLoad;
       interstitial.AdLoaded += AdLoaded;
       interstitial.AdOpened += AdOpened;
       AdRequest request = new AdRequest.Builder().Build();
       interstitial.LoadAd(request);
       Debug.Log("RequestAdMobInterstitial");
        
	}
    static void ShowAdmobInterstitial()
    {
        try
        {
            if (interstitial != null && interstitial.IsLoaded())
            {
                interstitial.Show();
                       Debug.Log("ShowAdmonInterstitial");
           }
           else
           {
               Debug.Log("Not loaded .. Loading ad");
               RequestAdMobInterstitial();
           }
        }
        catch (Exception )
        {
        
        }
    }

    static void AdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        Debug.Log(" AdFailedToLoad .. " + e.Message);
    }
    static void AdLoaded(System.Object sender, System.EventArgs e)
    {
        Debug.Log(" AdLoadedSuccessFul .. ");

    }
    static void AdOpened(System.Object sender, System.EventArgs e)
    {
        Debug.Log(" Ad shown .. ");
    }
    #endregion


    #region LEADBOLT

    static void RequestLeadboltInterstitial ()
    {
        AppTrackerAndroid.loadModuleToCache ("inapp");
    }

    static void ShowLeadboltInterstitial ()
    {
        AppTrackerAndroid.loadModule ("inapp");
    }

    #endregion

    #region INITIALIZING AD

    public static void InitializeAdsAnalytics ()
    {
        RequestAdmobBanner ();
        initTapJoy ();
    }

    public static void RequestInterstitial ()
    {
        RequestLeadboltInterstitial ();
    }

    public static void ShowInterstitial ()
    {
        ShowLeadboltInterstitial ();
    }

    #region BANNER
    public static void RequestBanner(bool isShowBanner)
    {
        if (isShowBanner)
        {
            ShowBanner();
        }
        RequestAdmobBanner();
    }

    public static void ShowBanner()
    {
        ShowAdmobBanner();

    }


    #endregion
    #endregion
}
