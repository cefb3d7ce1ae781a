// Stand-in for the MoPub ad SDK: ads can't be had, so each call is kept and printed as one line.
// A banner is counted only when it becomes visible. Nothing here removes ads or takes payment.
using System;
using System.Collections.Generic;

public class MoPubBase
{
    public enum AdPosition { TopLeft }
}

public static class MoPub
{
    public static readonly List<string> calls = new List<string>();
    public static readonly HashSet<string> visibleBanners = new HashSet<string>();

    public static void CreateBanner(string adUnitId, MoPubBase.AdPosition position) => Call("create banner " + adUnitId + " at " + position);

    public static void ShowBanner(string adUnitId)
    {
        if (visibleBanners.Add(adUnitId))
            Call("show banner " + adUnitId);
    }

    public static void RequestInterstitialAd(string adUnitId) => Call("load interstitial " + adUnitId);

    public static void ShowInterstitialAd(string adUnitId) => Call("show interstitial " + adUnitId);

    static void Call(string line)
    {
        calls.Add(line);
        Console.WriteLine("ad: " + line);
    }
}
