/*
 * Shows interstitial ads from Google Mobile Ads or Chartboost and rewarded videos from Unity Ads,
 * with Chartboost as the fallback, and signals a completed video through the static
 * OnCompleteRewardVideo delegate. Start creates and loads the AdMob interstitial and caches the
 * Chartboost ads. Load-failure and close callbacks request a fresh ad, so one is usually ready.
 * When a show is requested before an ad is ready, a flag is set and the matching loaded or cached
 * callback shows the ad. It also wraps GameAnalytics calls and shares a screenshot through an
 * Android send intent.
 */
using UnityEngine.Advertisements;
using ChartboostSDK;
using UnityEngine;
using GameAnalyticsSDK;
using GoogleMobileAds.Api;
using System;
using System.Collections;
public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// AdMob ad unit for the interstitial; it is read only once, in Start, when the InterstitialAd
    /// is created.
    /// </summary>
    public string adUnitId;
    /// <summary>
    /// Added as a test device to every AdMob request, including the reloads after a failure or a
    /// close.
    /// </summary>
    public string TestDevicID;


    public string gameTitle;
    /// <summary>
    /// Put in front of the store link in the shared text.
    /// </summary>
    public string socialMessage;
    //admob ads
    private bool admobShowOnLoad = false;
    //Chartboost
    private bool ChartboostShowOnLoad = false;
    //unity ads
    private ShowOptions options;
    /// <summary>
    /// Placement passed to Advertisement.Show; Awake turns an empty value into null, so Show gets
    /// either null or a real id.
    /// </summary>
    private string zoneId;

    public delegate void RewardVideoAction();
    /// <summary>
    /// Static, so it is shared across instances and survives scene changes; nothing here clears it,
    /// so a subscriber stays until it removes itself. It is invoked once per finished video, from
    /// either Unity Ads or Chartboost.
    /// </summary>
    public static RewardVideoAction OnCompleteRewardVideo = null;


    private static AdsManager _instance;

    /// <summary>
    /// Returns the instance set in Awake, or searches the scene if read before any Awake has run;
    /// it is null when no AdsManager exists.
    /// </summary>
    public static AdsManager getInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AdsManager>();
            }
            return _instance;
        }

    }

    //Cahrboost
    void OnEnable()
    {
        // Listen to all impression-related events
        Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
        Chartboost.didDismissInterstitial += didDismissInterstitial;
        Chartboost.didCloseInterstitial += didCloseInterstitial;
        Chartboost.didClickInterstitial += didClickInterstitial;
        Chartboost.didCacheInterstitial += didCacheInterstitial;
        Chartboost.didDisplayInterstitial += didDisplayInterstitial;
        Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
        Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
        Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
        Chartboost.didClickRewardedVideo += didClickRewardedVideo;
        Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
        Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;
        Chartboost.willDisplayVideo += willDisplayVideo;
    }

    /// <summary>
    /// Mirrors OnEnable handler for handler; a handler added there but not removed here would keep
    /// firing on a disabled manager.
    /// </summary>
    void OnDisable()
    {
        // Remove event handlers
        Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
        Chartboost.didDismissInterstitial -= didDismissInterstitial;
        Chartboost.didCloseInterstitial -= didCloseInterstitial;
        Chartboost.didClickInterstitial -= didClickInterstitial;
        Chartboost.didCacheInterstitial -= didCacheInterstitial;
        Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
        Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
        Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
        Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
        Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
        Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
        Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
        Chartboost.didDisplayRewardedVideo -= didDisplayRewardedVideo;
        Chartboost.willDisplayVideo -= willDisplayVideo;
    }
    // Use this for initialization

    private void Awake()
    {
        // Set here so that Start methods in other scripts find this instance; a later instance's
        // Awake replaces it.
        _instance = this;
        if (string.IsNullOrEmpty(zoneId)) { zoneId = null; }
    }

    /// <summary>
    /// Created in Start, so the AdMob show path must not run before Start has run.
    /// </summary>
    private InterstitialAd Admobinterstitial;
    void Start()
    {
        // Create an interstitial.    
        Admobinterstitial = new InterstitialAd(adUnitId);
        // Register for ad events.
        Admobinterstitial.OnAdLoaded += HandleOnAdLoaded;
        Admobinterstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        Admobinterstitial.OnAdOpening += HandleOnAdOpened;
        Admobinterstitial.OnAdClosed += HandleOnAdClosed;
        Admobinterstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;
        // Load an interstitial ad.

        Admobinterstitial.LoadAd(new AdRequest.Builder().AddTestDevice(TestDevicID).Build());

        // Caching both Chartboost ads at startup lets the first show requests find an ad ready.
        Chartboost.cacheInterstitial(CBLocation.Default);
        Chartboost.cacheRewardedVideo(CBLocation.Default);


        // One options object is reused for every Unity Ads show and sends each result to
        // HandleShowResult.
        options = new ShowOptions();
        options.resultCallback = HandleShowResult;

        GameAnalytics.NewDesignEvent("Game Started", 0f);
    }

    public void ShowAdmobInterstitial()
    {
        // If no ad is loaded, the flag makes HandleOnAdLoaded show it when the request finishes.
        // The flag stays set across failed loads, so the ad appears whenever a later reload
        // succeeds.
        if (this.Admobinterstitial.IsLoaded())
        {
            this.Admobinterstitial.Show();

        }
        else
        {
            admobShowOnLoad = true;
            this.Admobinterstitial.LoadAd(new AdRequest.Builder().AddTestDevice(TestDevicID).Build());
        }
    }

    public void ShowChartboostInterstitial()
    {
        // Same deferred pattern as AdMob: when no ad is cached, didCacheInterstitial shows it once
        // caching succeeds.
        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }
        else
        {
            ChartboostShowOnLoad = true;
            Chartboost.cacheInterstitial(CBLocation.Default);
        }
    }

    public void ShowRewarededVideo()
    {

        // Tries Unity Ads first, then a cached Chartboost rewarded video, and otherwise shows a
        // toast. The reward is not given here; it comes later through HandleShowResult or
        // didCompleteRewardedVideo.
        if (Advertisement.IsReady())
        {
            Advertisement.Show(zoneId, options);
        }
        else if (Chartboost.hasRewardedVideo(CBLocation.Default))
        {
            Chartboost.showRewardedVideo(CBLocation.Default);
        }
        else
        {

            AndroidNative.getInstance.ShowToast("Video is not available.Please try after few minutes.");
        }

    }

    //unity ads
    private void HandleShowResult(ShowResult result)
    {
        // Only Finished rewards the player, and Skipped gives nothing. Failed falls through to
        // Chartboost, whose didCompleteRewardedVideo gives the reward instead.
        switch (result)
        {

            case ShowResult.Finished:
                Debug.Log("Video completed. User rewarded");

                if (OnCompleteRewardVideo != null) { OnCompleteRewardVideo(); }
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                if (Chartboost.hasRewardedVideo(CBLocation.Default))
                {
                    Chartboost.showRewardedVideo(CBLocation.Default);
                }
                else
                {

                    AndroidNative.getInstance.ShowToast("Video is not available.Please try after few minutes.");
                }
                break;
        }
    }


    //adMod
    public void HandleOnAdFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args)
    {
        print("Interstitial Failed to load: " + args.Message);
        // Requests again at once, so a pending admobShowOnLoad stays in force until some load
        // succeeds.
        this.Admobinterstitial.LoadAd(new AdRequest.Builder().AddTestDevice(TestDevicID).Build());

    }

    void HandleOnAdOpened(object sender, EventArgs args)
    {
    }

    void HandleOnAdClosed(object sender, EventArgs args)
    {
        // An AdMob interstitial can be shown only once, so a new request is made after each close.
        this.Admobinterstitial.LoadAd(new AdRequest.Builder().AddTestDevice(TestDevicID).Build());
    }

    void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {
    }

    void HandleOnAdLoaded(object sender, EventArgs args)
    {
        Debug.Log("Admob Ad Loaded");

        //for callback to showing Ad once user is downloaded
        if (admobShowOnLoad)
        {
            // Cleared before Show so that the reload after this ad closes does not show another ad
            // on its own.
            admobShowOnLoad = false;
            this.Admobinterstitial.Show();
        }
    }

    // Chartboost Delegate Implementing all Cahrbooost Lister
    #region CALLBACK

    void didDisplayInterstitial(CBLocation location)
    {
    }

    void didCacheInterstitial(CBLocation location)
    {
        if (ChartboostShowOnLoad)
        {
            // Cleared first, so only the show that was requested happens, not every later cache.
            ChartboostShowOnLoad = false;
            Chartboost.showInterstitial(CBLocation.Default);
        }

    }

    /// <summary>
    /// Recaches after a failure; ChartboostShowOnLoad stays set, so a pending show happens on the
    /// next successful cache.
    /// </summary>
    void didFailToLoadInterstitial(CBLocation location, CBImpressionError error)
    {
        // Check the LoadError enum for error code details
        Chartboost.cacheInterstitial(CBLocation.Default);

    }

    void didDismissInterstitial(CBLocation location)
    {

    }

    void didCloseInterstitial(CBLocation location)
    {
        // We are running this code to make sure we always have an ad ready to be shown.
        Chartboost.cacheInterstitial(CBLocation.Default);

    }

    void didClickInterstitial(CBLocation location)
    {

    }

    void didDisplayRewardedVideo(CBLocation location)
    {

    }

    void didCacheRewardedVideo(CBLocation location)
    {

    }

    void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
    {
        // Check the LoadError enum for error code details
        Chartboost.cacheRewardedVideo(CBLocation.Default);
    }

    void didDismissRewardedVideo(CBLocation location)
    {
    }

    void didCloseRewardedVideo(CBLocation location)
    {
        // We are running this code to make sure we always have an ad ready to be shown.
        Chartboost.cacheRewardedVideo(CBLocation.Default);
    }

    void didClickRewardedVideo(CBLocation location)
    {
    }

    /// <summary>
    /// The reward amount from Chartboost is ignored; subscribers get no argument.
    /// </summary>
    void didCompleteRewardedVideo(CBLocation location, int reward)
    {
        if (OnCompleteRewardVideo != null) { OnCompleteRewardVideo(); }

    }

    void willDisplayVideo(CBLocation location)
    {
    }

    #endregion
    #region GAMEANALYSERS
    //LogResourceEvent
    public void LogResourceEvent()
    {
    }
    //LogProgressionEvent
    public void LogProgressionEvent()
    {
    }
    //Log error
    public void LogErrorEvent(GameAnalyticsSDK.GAErrorSeverity severity, string message)
    {
        // Forwarded unchanged to GameAnalytics.
        GameAnalytics.NewErrorEvent(severity, message);
    }
    //Custom
    public void LogCustomEvent(string eventName, float eventValue)
    {
        // Sent as a GameAnalytics design event, as Start does with "Game Started".
        GameAnalytics.NewDesignEvent(eventName, eventValue);
    }
    public void SetFacebookID(string facebookId)
    {
        GameAnalytics.SetFacebookId(facebookId);
    }

    public void SetPlayerGender(GAGender gender)
    {
        GameAnalytics.SetGender(gender);
    }
    public void SetPlayerBirthYear(int birthYear)
    {
        GameAnalytics.SetBirthYear(birthYear);
    }
    #endregion GAMEANALYSER	


    //FB Sharing
    #region FBSHARING

	public void ShareScreenshot() {
		// The store link is built from the bundle identifier, so the shared text always points at
		// this app's listing.
		StartCoroutine(ShareScreenshotWithText(socialMessage+"\n https://play.google.com/store/apps/details?id="+Application.bundleIdentifier));
	}

	private IEnumerator ShareScreenshotWithText(string text)
	{
		// The timestamp gives each capture its own file name, down to the second.
		string screenShotName = "MineRio" + System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".png";
        // On mobile, CaptureScreenshot with a bare file name writes under persistentDataPath, so
        // this path names the same file.
        string screenShotPath = Application.persistentDataPath + "/" + screenShotName;
		Application.CaptureScreenshot (screenShotName);
		// The capture is written at the end of the frame, so the intent waits for the file.
		while (!System.IO.File.Exists(screenShotPath))
			yield return null;
		Share (text, screenShotPath, gameTitle, string.Empty);
	}
	private void Share(string shareText, string imagePath, string url, string subject = "")
	{
		// Builds an Android ACTION_SEND intent through JNI, with the image as EXTRA_STREAM via a
		// file URI, type image/png and the text as EXTRA_TEXT. It then starts a chooser titled
		// with subject from Unity's current activity, so it only works on an Android device.
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

		AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + imagePath);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
		intentObject.Call<AndroidJavaObject>("setType", "image/png");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText);

		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, subject);
		currentActivity.Call("startActivity", chooser);
	}
	

    #endregion FBSHARING
}
