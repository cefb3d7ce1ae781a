/// <summary>
/// The game's ad manager: the ad unit ids, the PlayerPrefs key of the remove-ads flag, and the
/// calls that the scripts make, each handed on to the ad SDK.
/// </summary>
public static class MoPubAds
{
    public const string _bannerAdUnitId = "banner";
    public const string _interstitialOnStartId = "interstitial-on-start";
    public const string _interstitialOnPause = "interstitial-on-pause";
    public const string _interstitialOnGpEndId = "interstitial-on-gameplay-end";
    public const string _RemoveAdPrefs = "RemoveAds";

    public static void initBanner(string adUnitId, MoPubBase.AdPosition position)
    {
        MoPub.CreateBanner(adUnitId, position);
    }

    public static void showBanner(string adUnitId)
    {
        MoPub.ShowBanner(adUnitId);
    }

    public static void loadAd(string adUnitId)
    {
        MoPub.RequestInterstitialAd(adUnitId);
    }

    public static void showAd(string adUnitId)
    {
        MoPub.ShowInterstitialAd(adUnitId);
    }
}
