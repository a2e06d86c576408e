/*
 * Stand-in for the Google Mobile Ads plugin, which is not rebuilt: an interstitial that takes its
 * client from the game's GoogleMobileAdsClientFactory and passes on the client's events.
 */
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        internal List<string> testDevices = new List<string>();

        public class Builder
        {
            AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId)
            {
                request.testDevices.Add(deviceId);
                return this;
            }

            /// <summary>
            /// Every call returns the same request, so devices added after Build still reach it.
            /// The plugin's Build makes a new request each time.
            /// </summary>
            public AdRequest Build()
            {
                return request;
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class InterstitialAd
    {
        GoogleMobileAds.Common.IInterstitialClient client;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId)
        {
            client = GoogleMobileAdsClientFactory.BuildInterstitialClient();
            client.CreateInterstitialAd(adUnitId);
            client.OnAdLoaded += (sender, args) => OnAdLoaded?.Invoke(this, args);
            client.OnAdFailedToLoad += (sender, args) => OnAdFailedToLoad?.Invoke(this, args);
            client.OnAdOpening += (sender, args) => OnAdOpening?.Invoke(this, args);
            client.OnAdClosed += (sender, args) => OnAdClosed?.Invoke(this, args);
            client.OnAdLeavingApplication += (sender, args) => OnAdLeavingApplication?.Invoke(this, args);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public bool IsLoaded()
        {
            return client.IsLoaded();
        }

        public void Show()
        {
            client.ShowInterstitial();
        }
    }
}

namespace GoogleMobileAds.Common
{
    public interface IInterstitialClient
    {
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;
        void CreateInterstitialAd(string adUnitId);
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
        bool IsLoaded();
        void ShowInterstitial();
    }

    /// <summary>
    /// Nothing builds a banner or a rewarded video client: these stay empty.
    /// </summary>
    public interface IBannerClient
    {
    }

    public interface IRewardBasedVideoAdClient
    {
    }
}
