// Stands in for the ad service's wrapper: it shows no ads, it only logs and keeps what the ad
// service would be asked to do. Nothing here sets the remove-ads pref: the purchase stays unpaid.
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition { BOTTOM_CENTER }

public static class MoPubAds
{
    /// <summary>Pref key of the remove-ads purchase: 1 once bought.</summary>
    public const string _RemoveAdPrefs = "removeAds";
    public const string _bannerAdUnitId = "banner";
    public const string _interstitialOnStartId = "interstitialOnStart";
    public const string _interstitialOnGpEndId = "interstitialOnGpEnd";

    /// <summary>What the ad service was asked, in order.</summary>
    public static readonly List<string> calls = new List<string>();

    static void Ask(string call)
    {
        Debug.Log("ads: " + call);
        calls.Add(call);
    }

    public static void initBanner(string adUnitId, MoPubAdPosition position) => Ask("initBanner " + adUnitId + " " + position);
    public static void loadAd(string adUnitId) => Ask("loadAd " + adUnitId);
    public static void showAd(string adUnitId) => Ask("showAd " + adUnitId);
    public static void hideBanner() => Ask("hideBanner");
    public static void showBanner() => Ask("showBanner");
}
