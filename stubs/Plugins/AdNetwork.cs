// Stand-in for the ad network's plugin, a service that isn't rebuilt: it prints what it would show and hide.
using UnityEngine;

public static class AdNetwork
{
    public static void ShowBanner(string unitId, string size, string location)
    {
        Debug.Log("Ad banner " + size + " at " + location + " unit " + unitId);
    }

    public static void HideBanner()
    {
        Debug.Log("Ad banner hidden");
    }

    public static void ShowInterstitial(string unitId)
    {
        Debug.Log("Ad interstitial unit " + unitId);
    }

    public static void LoadMoreGamersBanner(bool square)
    {
        Debug.Log(square ? "More Gamers square banner" : "More Gamers banner");
    }
}
