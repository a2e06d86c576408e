using ChartboostSDK;
using GoogleMobileAds.Android;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests : SceneTest
{
    [Fact]
    public void PimplesTouchedOneAfterAnotherAreAllHidden()
    {
        // The pimple touches are only 0.1 s apart, and the asserts expect exactly Pimple0 and
        // Pimple1 hidden while Pimple2 stays shown.
        Play(ToSpa + "; touch 800 500; wait 4.3; touch 720 550; wait 0.1; touch 880 550; wait 0.1; touch 1500 900; wait 0.6");
        Assert.False(Shown("Pimple0"));
        Assert.False(Shown("Pimple1"));
        Assert.True(Shown("Pimple2"));
    }

    [Fact]
    public void OneCategoryTapAfterASecondPlayRunsItsHandlerOnce()
    {
        Play(ToDressup + "; tap nextBtn; wait 0.2; tap Home; wait 0.4; " + ToSpa + "; " + SpaSteps + "; tap nextBtn; wait 1.2");
        // The count is taken after the second pass, so the asserts below measure just the two
        // category taps: one more uiTap and one particles sound, not one per pass.
        int taps = Count("Sound: uiTap");
        Play("tap HAIRS; tap HAIRS1");
        Assert.Equal(taps + 1, Count("Sound: uiTap"));
        Assert.Equal(1, Count("Sound: particles"));
    }

    [Fact]
    public void StartEventRefusesAnIdPastTheEndAndAFinishedStep()
    {
        Play(ToSpa + "; touch 800 500; wait 2.1");
        CleaningManager cleaning = CleaningManager.getInstance;
        int current = cleaning.currentEvent;
        // Id 5 is past the end of the queue, so both calls log "not found" (count 2) and leave
        // currentEvent unchanged.
        cleaning.StartEvent(5);
        cleaning.StartReverseEvent(5);
        Assert.Equal(2, Count("Log: Event not found in cleaning queue"));
        Assert.Equal(current, cleaning.currentEvent);
        // Step 0, the soap, finished during the 2.1 s wait, so restarting it only logs and Soap
        // stays hidden.
        cleaning.StartEvent(0);
        Assert.Equal(1, Count("Log: Event already completed"));
        Assert.False(Shown("Soap"));
    }

    [Fact]
    public void AdmobInterstitialWaitsForALoadThatSucceedsAndAFailedLoadIsAskedAgain()
    {
        InterstitialClient.hasAds = false;
        Play("wait 0.04");
        AdsManager.getInstance.ShowAdmobInterstitial();
        Play("wait 0.1");
        Assert.Equal(0, Count("AdMob: interstitial shown"));
        // More than two no-fill logs within 0.1 s show that a failed load is requested again
        // rather than dropped.
        Assert.True(Count("Log: Interstitial Failed to load: No fill") > 2);
        InterstitialClient.hasAds = true;
        Play("wait 0.02");
        Assert.Equal(1, Count("AdMob: interstitial shown"));
    }

    [Fact]
    public void ChartboostInterstitialWaitsForACacheThatSucceedsAndAFailedCacheIsAskedAgain()
    {
        Chartboost.hasAds = false;
        Play("wait 0.1");
        Assert.Equal(0, Count("Chartboost: interstitial shown"));
        Assert.True(Count("Chartboost: interstitial failed to load") > 2);
        Chartboost.hasAds = true;
        Play("wait 0.02");
        Assert.Equal(1, Count("Chartboost: interstitial shown"));
    }

    [Fact]
    public void RewardedVideoSkippedGivesNothingFailedFallsToChartboostAndNoneGivesTheToast()
    {
        int rewards = 0;
        AdsManager.OnCompleteRewardVideo += () => rewards++;
        Play("wait 0.04");
        // A skipped Unity video grants no reward, while a failed one falls through to Chartboost,
        // which grants exactly one.
        Advertisement.videoResult = ShowResult.Skipped;
        AdsManager.getInstance.ShowRewarededVideo();
        Assert.Equal(0, rewards);
        Advertisement.videoResult = ShowResult.Failed;
        AdsManager.getInstance.ShowRewarededVideo();
        Assert.Equal(1, rewards);
        Assert.Equal(1, Count("Chartboost: rewarded video shown"));
        Advertisement.videoResult = null;
        Play("wait 0.02");
        AdsManager.getInstance.ShowRewarededVideo();
        Assert.Equal(2, rewards);
        // With Chartboost also empty, no reward is granted and the last printed line is the native
        // toast call.
        Chartboost.hasAds = false;
        Play("wait 0.02");
        AdsManager.getInstance.ShowRewarededVideo();
        Assert.Equal(2, rewards);
        Assert.Equal("Java: com.dralenia.androidnativeplugin.AndroidNative.ShowToast(Video is not available.Please try after few minutes.)",
            Host.printed[Host.printed.Count - 1]);
    }

    [Fact]
    public void ASecondAudioManagerDestroysItselfAndTheFirstKeepsPlaying()
    {
        // The duplicate destroys itself during AddComponent, while the original still plays
        // effects.
        new GameObject("AudioManager2").AddComponent<AudioManager>();
        Assert.Null(GameObject.Find("AudioManager2"));
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
        Assert.Equal(1, Count("Sound: uiTap"));
    }

    [Fact]
    public void AnAudioManagerFoundBeforeItsAwakeKeepsItself()
    {
        // A second Build finds an AudioManager before Awake has run, and that instance must
        // survive StartScene.
        GameScene.Build();
        Assert.NotNull(AudioManager.getInstance);
        Host.StartScene();
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
        Assert.Equal(1, Count("Sound: uiTap"));
    }
}
