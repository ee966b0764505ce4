// Stand-in for the Chartboost ads SDK (not Chartboost's code): no ad service here; it prints each
// interstitial asked for and keeps where it was last shown.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation HomeScreen = new CBLocation("Home Screen");
        readonly string name;
        CBLocation(string name) { this.name = name; }
        public override string ToString() => name;
    }

    public static class Chartboost
    {
        static CBLocation shownAt;

        public static void showInterstitial(CBLocation location)
        {
            shownAt = location;
            Console.WriteLine("[ads] chartboost interstitial shown at " + location);
        }
    }
}
