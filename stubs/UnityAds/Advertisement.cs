/*
 * Stand-in for Unity Ads, a service that is not rebuilt: a rewarded video is ready or not, and a show
 * ends with the result that the setting gives.
 */
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>
        /// The setting for tests and tries: how the next video ends, or null when none is ready.
        /// </summary>
        public static ShowResult? videoResult = ShowResult.Finished;

        public static bool IsReady()
        {
            return videoResult != null;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = videoResult ?? ShowResult.Failed;
            Host.Print("Unity Ads: video shown, " + result);
            if (showOptions != null && showOptions.resultCallback != null)
                showOptions.resultCallback(result);
        }
    }
}
