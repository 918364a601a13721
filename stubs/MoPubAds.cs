// Stand-in for the MoPub ad service: no ad is fetched or shown, each call prints one line naming
// the call and the ad unit.

public enum MoPubAdPosition
{
    Bottom,
}

public static class MoPubAds
{
    public static string _bannerAdUnitId = "banner";
    public static string _interstitialOnGpEndId = "gameplay-end";
    public static string _interstitialOnSelectionId = "selection";
    public static string _interstitialOnGpExitId = "exit";
    static string bannerAdUnitId;

    public static void initBanner(string adUnitId, MoPubAdPosition position)
    {
        bannerAdUnitId = adUnitId;
        Console.WriteLine("MoPub initBanner " + adUnitId + " " + position);
    }

    public static void loadAd(string adUnitId) => Console.WriteLine("MoPub loadAd " + adUnitId);

    public static void showAd(string adUnitId) => Console.WriteLine("MoPub showAd " + adUnitId);

    public static void showBanner() => Console.WriteLine("MoPub showBanner " + bannerAdUnitId);
}
