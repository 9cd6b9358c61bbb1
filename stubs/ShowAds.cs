// Stand-in for the ad plug-in: no ads are shown here, each call prints what would show.
using UnityEngine;

public static class ShowAds
{
    public static void ShowBanner()
    {
        Debug.Log("Ad: banner");
    }

    public static void HideBanner()
    {
        Debug.Log("Ad: banner hidden");
    }

    public static void ShowInterstitial()
    {
        Debug.Log("Ad: interstitial");
    }
}
