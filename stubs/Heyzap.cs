// Stand-in for the Heyzap ads SDK (not Heyzap's code): no ad service here; it prints each call
// and keeps that state.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        static bool started;

        public static void start(string publisherId, int flags)
        {
            started = true;
            Console.WriteLine("[ads] heyzap started");
        }
    }

    public static class HZInterstitialAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);
        static AdDisplayListener listener;
        static string fetched;

        public static void fetch(string tag)
        {
            fetched = tag;
            Console.WriteLine("[ads] heyzap interstitial fetched at " + tag);
        }

        public static void setDisplayListener(AdDisplayListener displayListener) => listener = displayListener;
    }
}
