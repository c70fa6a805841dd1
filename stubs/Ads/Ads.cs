// Stand-ins for the ad SDKs (Unity Ads, Heyzap, StartApp): no ad service is rebuilt and no ad is
// shown for real. Each call that would show or load an ad prints "ad" and its name. No ad is ready
// or available unless a test sets ready or available.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool ready;

        public static bool IsReady() => ready;
        public static void Show() => Console.WriteLine("ad UnityAds.Show");
    }
}

namespace Heyzap
{
    public static class HZInterstitialAd
    {
        public static bool available;

        public static bool IsAvailable() => available;
        public static void show(string tag) => Console.WriteLine("ad Heyzap.show");
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void showAd() => Console.WriteLine("ad StartApp.showAd");
        public static void loadAd() => Console.WriteLine("ad StartApp.loadAd");
    }
}
