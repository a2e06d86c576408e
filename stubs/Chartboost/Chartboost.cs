/*
 * Stand-in for the Chartboost ad network, which is not rebuilt: an interstitial and a rewarded video
 * are cached on the next frame, when the network has ads, and used up by their show.
 */
using System;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public enum CBImpressionError
    {
        NoAdFound
    }

    public static class Chartboost
    {
        class Ad
        {
            public string kind;
            public bool cached, loading;
        }

        /// <summary>
        /// The setting for tests and tries: whether the network has ads.
        /// </summary>
        public static bool hasAds = true;

        static Ad interstitial = new Ad { kind = "interstitial" };
        static Ad rewardedVideo = new Ad { kind = "rewarded video" };

        static Chartboost()
        {
            Host.sceneEnded += delegate
            {
                interstitial = new Ad { kind = "interstitial" };
                rewardedVideo = new Ad { kind = "rewarded video" };
            };
        }

        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
        public static event Action<CBLocation> didDismissInterstitial;
        public static event Action<CBLocation> didCloseInterstitial;
        public static event Action<CBLocation> didClickInterstitial;
        public static event Action<CBLocation> didCacheInterstitial;
        public static event Action<CBLocation> didDisplayInterstitial;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
        public static event Action<CBLocation> didDismissRewardedVideo;
        public static event Action<CBLocation> didCloseRewardedVideo;
        public static event Action<CBLocation> didClickRewardedVideo;
        public static event Action<CBLocation> didCacheRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        public static event Action<CBLocation> didDisplayRewardedVideo;
        public static event Action<CBLocation> willDisplayVideo;

        public static void cacheInterstitial(CBLocation location)
        {
            Cache(interstitial, delegate
            {
                if (interstitial.cached)
                    didCacheInterstitial?.Invoke(location);
                else
                    didFailToLoadInterstitial?.Invoke(location, CBImpressionError.NoAdFound);
            });
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            Cache(rewardedVideo, delegate
            {
                if (rewardedVideo.cached)
                    didCacheRewardedVideo?.Invoke(location);
                else
                    didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.NoAdFound);
            });
        }

        /// <summary>
        /// A request while one is under way, or while an ad is cached, asks for nothing more.
        /// </summary>
        static void Cache(Ad ad, Action answer)
        {
            if (ad.loading || ad.cached)
                return;
            ad.loading = true;
            Host.Later(delegate
            {
                ad.loading = false;
                ad.cached = hasAds;
                Host.Print("Chartboost: " + ad.kind + (hasAds ? " cached" : " failed to load"));
                answer();
            });
        }

        public static bool hasInterstitial(CBLocation location)
        {
            // The location is ignored, so one interstitial serves every location, while the real
            // SDK caches per location.
            return interstitial.cached;
        }

        public static bool hasRewardedVideo(CBLocation location)
        {
            return rewardedVideo.cached;
        }

        public static void showInterstitial(CBLocation location)
        {
            if (!Show(interstitial))
                return;
            // Display, dismiss and close fire one after another within this call. With the real
            // SDK, dismiss and close come only when the player closes the ad.
            didDisplayInterstitial?.Invoke(location);
            didDismissInterstitial?.Invoke(location);
            didCloseInterstitial?.Invoke(location);
        }

        public static void showRewardedVideo(CBLocation location)
        {
            if (!Show(rewardedVideo))
                return;
            willDisplayVideo?.Invoke(location);
            didDisplayRewardedVideo?.Invoke(location);
            // The reward passed is always 0, whereas the real SDK passes the reward amount set for
            // the video.
            didCompleteRewardedVideo?.Invoke(location, 0);
            didDismissRewardedVideo?.Invoke(location);
            didCloseRewardedVideo?.Invoke(location);
        }

        static bool Show(Ad ad)
        {
            Host.Print("Chartboost: " + ad.kind + (ad.cached ? " shown" : " not cached, nothing shown"));
            bool shown = ad.cached;
            ad.cached = false;
            return shown;
        }
    }
}
