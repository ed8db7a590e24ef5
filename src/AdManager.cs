/*
 * Shows banner and interstitial ads through AdNetwork, driven by flags and per-platform unit ids
 * set in the inspector. Start runs once and, depending on bannerEnabled, InterstitialOnStartup and
 * MoreGamersBanners, shows the banner, an interstitial and the More Gamers banners. ShowBanner and
 * DisplayInterstitial check their own enabled flag again, so other callers get the same gating.
 * Other code reads IsInterstitialOnWin and IsInterstitialOnFailed to decide when to call
 * DisplayInterstitial.
 */
using UnityEngine;

public class AdManager : ALRORIOSingleton<AdManager>
{
	public enum AdMobBanner
	{
		Phone_320x50, //iPhone/iPod banner size
		Tablet_300x250, //iPad Medium rectangle size
		Tablet_468x60, //iPad standard banner size
		Tablet_728x90, //iPad Lagre banner size
		SmartBanner	//Automatically adjusts banner size to be optimal for current device (iOS 6+ only)
	};

	public enum AdMobLocation
	{
		TopLeft,
		TopCenter,
		TopRight,
		Centered,
		BottomLeft,
		BottomCenter,
		BottomRight,
	};

    
    
	public bool InterstitialOnStartup = false;
	public bool InterstitialOnFailed = true;
	public bool InterstitialOnWin = true;
	public bool bannerEnabled;
	public AdMobLocation bannerLocation = AdMobLocation.TopCenter;
	public bool interstitialEnabled = true;

	public string androidBannerUnitId;
	public string iosBannerUnitId;
	public AdMobBanner bannerType;
	public string androidInterstitialUnitId;
	public string iosInterstitialUnitId;

	[Header("More Gamers banners")]
	public bool MoreGamersBanners=true;
    public bool MoreGamersSquare = true;


    void Start()
	{
		if (bannerEnabled)
			ShowBanner();
		if (InterstitialOnStartup)
			DisplayInterstitial();
		if (MoreGamersBanners)
			LoadMoreGamersBanner();
	}
	
	public void ShowBanner()
	{
		if (bannerEnabled)
			AdNetwork.ShowBanner(Application.platform == RuntimePlatform.Android ? androidBannerUnitId : iosBannerUnitId, bannerType.ToString(), bannerLocation.ToString());
	}

    public void LoadMoreGamersBanner()
    {
        // This method does not check MoreGamersBanners itself, so a direct call always loads the
        // plain banner.
        AdNetwork.LoadMoreGamersBanner(false);
        if (MoreGamersSquare)
            AdNetwork.LoadMoreGamersBanner(true);
        // The event reports what was loaded: "Banner and Square" when the square was also
        // requested, otherwise "Banner".
        ALRORIOSingleton<AnalyticsManager>.I.MoreGamersEvent(MoreGamersSquare ? "Banner and Square" : "Banner");
    }


    public void HideBanner()
	{
		AdNetwork.HideBanner();
	}

	public void DisplayInterstitial()
	{
		if (interstitialEnabled)
			AdNetwork.ShowInterstitial(Application.platform == RuntimePlatform.Android ? androidInterstitialUnitId : iosInterstitialUnitId);
	}

	public bool IsInterstitialOnWin()
	{
		return InterstitialOnWin;
	}

	public bool IsInterstitialOnFailed()
	{
		return InterstitialOnFailed;
	}
}
