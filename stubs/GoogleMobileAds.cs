// Stand-in for the AdMob (Google Mobile Ads) SDK (not Google's code): no ad service here; it
// prints each call and keeps the banner's and the interstitial's state.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdSize { Banner }

    public enum AdPosition { Bottom }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        bool loaded, shown = true;

        public BannerView(string adUnitId, AdSize size, AdPosition position) { }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("[ads] banner loaded");
        }

        public void Show()
        {
            shown = true;
            Console.WriteLine("[ads] banner shown");
        }

        public void Hide()
        {
            shown = false;
            Console.WriteLine("[ads] banner hidden");
        }
    }

    public class InterstitialAd
    {
        bool loaded, shown, destroyed;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("[ads] interstitial requested");
        }

        /// <summary>
        /// Here IsLoaded turns true as soon as LoadAd returns; the real SDK loads over the network,
        /// so it stays false until the ad arrives.
        /// </summary>
        public bool IsLoaded() => loaded && !destroyed;

        public void Show()
        {
            shown = true;
            Console.WriteLine("[ads] interstitial shown");
        }

        public void Destroy()
        {
            destroyed = true;
            Console.WriteLine(shown ? "[ads] interstitial hidden and destroyed" : "[ads] interstitial destroyed");
        }
    }
}
