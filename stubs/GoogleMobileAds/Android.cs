/*
 * Stand-in for the Google Mobile Ads network on the phone, which is not rebuilt: an interstitial
 * loads on the next frame when the network has ads, and is used up by its show.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Android
{
    public class InterstitialClient : GoogleMobileAds.Common.IInterstitialClient
    {
        /// <summary>
        /// The setting for tests and tries: whether the network has ads.
        /// </summary>
        public static bool hasAds = true;

        string adUnitId;
        bool loaded, loading;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void CreateInterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        /// <summary>
        /// A request while one is under way asks for nothing more.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            if (loading)
                return;
            loading = true;
            Host.Later(delegate
            {
                loading = false;
                loaded = hasAds;
                Host.Print("AdMob: interstitial " + adUnitId + (hasAds ? " loaded" : " failed to load")
                    + ", test devices " + string.Join(", ", request.testDevices));
                if (hasAds)
                    OnAdLoaded?.Invoke(this, EventArgs.Empty);
                else
                    OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
            });
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            Host.Print("AdMob: interstitial " + (loaded ? "shown" : "not loaded, nothing shown"));
            if (!loaded)
                return;
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerClient : GoogleMobileAds.Common.IBannerClient
    {
    }

    public class RewardBasedVideoAdClient : GoogleMobileAds.Common.IRewardBasedVideoAdClient
    {
    }
}
