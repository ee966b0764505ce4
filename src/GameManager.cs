/*
 * Holds the game's ad setup and survives scene loads. Start starts the Heyzap SDK, fetches its
 * default interstitial and registers a display listener, then asks GameState to load the main
 * menu. Initialize loads an AdMob banner at the bottom, kept hidden, and an AdMob interstitial.
 * Other scripts reach this object through Instance to show or hide the banner and to show or
 * replace the interstitial.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Heyzap;
using GoogleMobileAds.Api;

public class GameManager : MonoBehaviour
{
    private static GameManager instance;
    private BannerView bannerView;
    private InterstitialAd interstitial;
    private static HZInterstitialAd.AdDisplayListener ce;

    public static GameManager Instance
    {
        get
        {
            // The instance is found by searching the scene on first access, and searched again
            // while still null; with no GameManager present it stays null.
            if (instance == null)
            {
                instance = FindObjectOfType<GameManager>();
            }

            return instance;
        }
    }

    void Start()
    {
        // Keeping this object across scene changes lets the banner and interstitial objects live
        // through level loads.
        DontDestroyOnLoad(transform.gameObject);
        Initialize();

        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        HZInterstitialAd.fetch("default");

        // The listener compares the state string against each known value; none of the branches
        // runs any code, and unlisted states fall through.
        HZInterstitialAd.AdDisplayListener displayListener = delegate (string adState, string adTag)
        {
            if (adState.Equals("show"))
            {
                // Ad showed.
            }
            if (adState.Equals("hide"))
            {
                // Ad hidden. Likely your app is about to/has been put into the background.
            }
            if (adState.Equals("click"))
            {
                // Ad clicked.
            }
            if (adState.Equals("failed"))
            {
                // Ad failed to show.
            }
            if (adState.Equals("available"))
            {
                // Ad is available.
            }
            if (adState.Equals("fetched_failed"))
            {
                // Ad failed to fetch.
            }
            if (adState.Equals("audio_starting"))
            {
                // Audio ad is about to start.
            }
            if (adState.Equals("audio_finished"))
            {
                // Audio ad finished.
            }
        };
        HZInterstitialAd.setDisplayListener(displayListener);

        // The main menu is loaded only after the ads have been set up.
        GameState.Instance.loadLevel(Scenes.MainMenu.ToString());
    }

    public void Initialize()
    {
        string adUnitId = "YOUR_ADMOB_AD_UNIT_ID";
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
        // The banner loads at once but stays hidden until showBanner is called.
        bannerView.Hide();
        RequestInterstitial();
    }

    void RequestInterstitial()
    {
        string adUnitId = "YOUR_ADMOB_AD_UNIT_ID";
        interstitial = new InterstitialAd(adUnitId);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    public void hideBanner()
    {
        bannerView.Hide();
    }

    public void showBanner()
    {
        bannerView.Show();
    }

    public void hideInterstitial()
    {
        // The used interstitial is destroyed and a new one requested, so a fresh ad is loading for
        // the next showInterstitial.
        interstitial.Destroy();
        RequestInterstitial();
    }
    public void showInterstitial()
    {
        // If the ad has not finished loading, nothing is shown and no retry is made.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
