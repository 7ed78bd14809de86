// Stand-in for the ad and analytics SDKs (not a rebuild): each call prints what it would show.
// After removeAds no banner or interstitial is shown. A rewarded video is watched to its end,
// so the listener is told at once.
using System;

public enum BigBannerPosition { Left, Right, Top, Bottom }

public interface RewardedVideoListenrer
{
    void RewardedVideoComplete();
}

public static class AdsUtility
{
    internal static bool removed;

    static void Show(string ad)
    {
        if (!removed) Console.WriteLine("[ads] " + ad);
    }

    public static void showBanner() => Show("banner shown");
    public static void showBigBanner(BigBannerPosition position) => Show("big banner shown at " + position);
    public static void hideBigBanner() => Console.WriteLine("[ads] big banner hidden");
    public static void showAd(bool show) => Show("interstitial shown");
    public static void showExitAd() => Show("exit ad shown");
    public static void removeAds() { removed = true; Console.WriteLine("[ads] ads removed"); }

    public static void showRewardedVideo(RewardedVideoListenrer listener)
    {
        Console.WriteLine("[ads] rewarded video watched to its end");
        listener.RewardedVideoComplete();
    }
}

public static class CustomAnalytics
{
    public static void logDesignEvent(string eventName) => Console.WriteLine("[analytics] " + eventName);
}
