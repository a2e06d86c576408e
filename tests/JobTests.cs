/*
 * Plays the game's scene through SceneTest's command scripts (tap, touch at screen pixels, wait in
 * seconds, lift) and calls the managers directly, then checks what was printed and which objects
 * are shown. A finger that touches stays down across later waits until it is lifted, so tools keep
 * working under it. Many checks pair a wait just short of a change with a second short wait after
 * it, which pins a timing between the two. Counts rely on each sound, animation start, ad and
 * analytics call printing exactly one line.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of the game, played through the example's scene.
/// </summary>
public class JobTests : SceneTest
{
    /// <summary>
    /// Compared with the first eight bytes of each PNG these checks read.
    /// </summary>
    static readonly byte[] PngSignature = { 137, 80, 78, 71, 13, 10, 26, 10 };

    [Fact]
    public void TitleShowsAnInterstitialAndPlayOpensTheSpa()
    {
        // The title's interstitial and design event each appear once at the scene's start.
        Play("wait 0.02");
        Assert.Equal(1, Count("GameAnalytics: design event Title Scene = 1"));
        Assert.Equal(1, Count("Chartboost: interstitial shown"));
        // The Spa scene is not yet shown 0.34 s after the tap but is shown by 0.38 s.
        Play("tap Play; wait 0.34");
        Assert.Equal(1, Count("Sound: uiTap"));
        Assert.False(Shown("Spa"));
        Play("wait 0.04");
        Assert.True(Shown("Spa") && Shown("SpaUI"));
        Assert.False(Shown("Title") || Shown("TitleUI"));
    }

    [Fact]
    public void SpaStepsRunInOrderThenNextOpensTheDressup()
    {
        Play(ToSpa);
        Assert.True(Shown("Soap"));
        // Step i must raise the completion count to i + 1 and show nextTools[i]. Step 2 taps the
        // three pimples in turn. The wait-only steps rely on the finger still being down where
        // step 0 touched.
        string[] steps = { "touch 800 500; wait 2.1", "wait 2.2", "touch 720 550; wait 0.6; touch 880 550; wait 0.6; touch 800 420; wait 0.6",
            "wait 2.2", "wait 2.2", "wait 2.2", "wait 2.2", "wait 2.2", "touch 800 650; wait 2.2" };
        string[] nextTools = { "Shower", "PimpleRemover", "Mask1", "Shower", "Mask2", "Shower", "Towel", "Blower", "nextBtn" };
        for (int i = 0; i < steps.Length; i++)
        {
            Play(steps[i]);
            Assert.Equal(i + 1, Count("Sound: completion"));
            Assert.True(Shown(nextTools[i]), nextTools[i]);
        }
        Assert.Equal(1, Count("GameAnalytics: design event Spa Scene = 1"));
        // The finger is lifted before the next button is tapped. The Dressup scene appears between
        // 0.64 s and 0.68 s after the tap.
        Play("lift; tap nextBtn; wait 0.64");
        Assert.False(Shown("Dressup"));
        Play("wait 0.04");
        Assert.True(Shown("Dressup") && Shown("DressupUI"));
        Assert.False(Shown("Spa") || Shown("SpaUI"));
    }

    [Fact]
    public void RubbingFadesWhileTheToolIsOnTheItemAndTheShowerUndoesIt()
    {
        // After 1 s of the 2.1 s rub, the foam's alpha is about 0.5, and the progress bar's fill
        // tracks it.
        Play(ToSpa + "; touch 800 500; wait 1");
        SpriteRenderer foam = Renderer("Foam");
        Image progressBar = GameObject.Find("progressBar").GetComponent<Image>();
        Assert.InRange(foam.color.a, 0.45f, 0.55f);
        Assert.Equal(foam.color.a, progressBar.fillAmount, 3);
        // With the finger off the item, a second passes with no change to the fade.
        Play("touch 1500 900; wait 1");
        Assert.InRange(foam.color.a, 0.45f, 0.55f);
        // About 1 s more on the item finishes the soap, swapping it for the shower. The shower
        // then clears the foam to alpha 0 and completes a second step about 1 s later.
        Play("touch 800 500; wait 1.1");
        Assert.Equal(1, Count("Sound: completion"));
        Assert.True(Shown("Shower"));
        Assert.False(Shown("Soap"));
        Play("wait 2.2");
        Assert.True(foam.color.a <= 0);
        Play("wait 1");
        Assert.Equal(2, Count("Sound: completion"));
    }

    [Fact]
    public void CallCallbackMethodCallsTheMethodOnTheSpaScripts()
    {
        Play(ToSpa);
        // The StartEvent callback alone brings up the pimple remover, with no rubbing.
        CleaningManager.getInstance.CallCallbackMethod("StartEvent");
        Assert.True(Shown("PimpleRemover"));
    }

    /// <summary>
    /// Also the test of the remover's animation name.
    /// </summary>
    [Fact]
    public void NeedleHidesEachPimpleAfterItsAnimationThenCallsBackOnce()
    {
        // 4.3 s covers the soap and shower steps. The puncture and pop each start once, and the
        // pimple stays shown until its animation ends between 0.4 s and 0.6 s.
        Play(ToSpa + "; touch 800 500; wait 4.3; touch 720 550; wait 0.4");
        Assert.Equal(1, Count("PimpleRemover plays puncture"));
        Assert.Equal(1, Count("Pimple0 plays pop"));
        Assert.True(Shown("Pimple0"));
        Play("wait 0.2");
        Assert.False(Shown("Pimple0"));
        Play("touch 880 550; wait 0.6; touch 800 420; wait 0.6");
        Assert.False(Shown("Pimple2") || Shown("PimpleRemover"));
        Assert.True(Shown("Mask1"));
        // Exactly three completions (soap, shower, pimples) show that the remover called back
        // once, not once per pimple.
        Play("touch 1500 900; wait 1");
        Assert.Equal(3, Count("Sound: completion"));
    }

    [Fact]
    public void DefaultCategoryShowsHalfASecondInAndACategoryTapShowsItsItemsAlone()
    {
        // For 0.7 s after the tap, no category has filled the side bar; by 1.2 s the dress group
        // has.
        Play(ToSpa + "; " + SpaSteps + "; tap nextBtn; wait 0.7");
        ScrollRect sideBar = GameObject.Find("sideBarScrollRect").GetComponent<ScrollRect>();
        Assert.Null(sideBar.content);
        Play("wait 0.5");
        Assert.Same(GameObject.Find("DRESSGroup").transform, sideBar.content);
        Assert.True(Shown("DRESSGroup"));
        Assert.False(Shown("HAIRSGroup"));
        // A non-zero position lets the check see that a category tap scrolls back to 0.
        sideBar.horizontalNormalizedPosition = 0.6f;
        int taps = Count("Sound: uiTap");
        Play("tap HAIRS");
        Assert.Same(GameObject.Find("HAIRSGroup").transform, sideBar.content);
        Assert.Equal(0, sideBar.horizontalNormalizedPosition);
        Assert.True(Shown("HAIRSGroup"));
        Assert.False(Shown("DRESSGroup"));
        Assert.Equal(taps + 1, Count("Sound: uiTap"));
    }

    [Fact]
    public void ItemTapDressesEachRendererAndHidesTheConflictingCategory()
    {
        // A dress hides the necklace layer and plays the particles sound.
        Play(ToDressup + "; tap DRESS1");
        Assert.Equal("DRESS_1", Renderer("girlDRESS").sprite.name);
        Assert.False(Shown("girlNECKLES"));
        Assert.Equal(1, Count("Sound: particles"));
        // EARING2 sets the same sprite on two renderers, girlEARING and girlEARING2.
        Play("tap EARING; tap EARING2");
        Assert.Equal("EARING_2", Renderer("girlEARING").sprite.name);
        Assert.Equal("EARING_2", Renderer("girlEARING2").sprite.name);
    }

    [Fact]
    public void ItemButtonsShowThumbnailsOrTheSpritesWhereThereAreNone()
    {
        Play(ToDressup);
        // Dresses have thumbnails; earrings have none, so the item sprite itself is shown.
        Assert.Equal("DRESS_thumb1", GameObject.Find("DRESS1").GetComponent<Image>().sprite.name);
        Assert.Equal("EARING_1", GameObject.Find("EARING1").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void NextGivesTheShareViewAndHomeTheTitleThenTheDressupOpensReset()
    {
        // The share view shows between 0.14 s and 0.18 s. It swaps the background, shows the boy
        // and moves the girl to x = -0.73.
        Play(ToDressup + "; tap nextBtn; wait 0.14");
        Assert.False(Shown("boy"));
        Play("wait 0.04");
        Assert.Equal("shareBG", Renderer("mybg").sprite.name);
        Assert.True(Shown("boy") && Shown("ShareUI"));
        Assert.Equal(-0.73f, GameObject.Find("girl").transform.localPosition.x);
        Assert.False(Shown("DressupUI"));
        Assert.Equal(1, Count("AdMob: interstitial shown"));
        Assert.Equal(1, Count("GameAnalytics: design event Final Scene = 1"));
        Play("tap Home; wait 0.4");
        Assert.True(Shown("Title") && Shown("TitleUI"));
        Assert.False(Shown("Dressup") || Shown("ShareUI"));
        // The second Chartboost interstitial comes from the title opening again.
        Assert.Equal(2, Count("Chartboost: interstitial shown"));
        // A new pass through the Dressup must undo the share view's background, boy and girl
        // offset.
        Play(ToSpa + "; " + SpaSteps + "; tap nextBtn; wait 0.7");
        Assert.Equal("normalBG", Renderer("mybg").sprite.name);
        Assert.False(Shown("boy"));
        Assert.Equal(0, GameObject.Find("girl").transform.localPosition.x);
        Assert.True(Shown("nextBtn") && Shown("DressupUI"));
        Assert.Equal(2, Count("GameAnalytics: design event Dressup Scene = 1"));
    }

    [Fact]
    public void ShareWritesAScreenshotAndSendsItWithTheMessageAndStoreLink()
    {
        // Runs with no scene played first; the screenshot's file arrives on a later frame, hence
        // the wait.
        AdsManager.getInstance.ShareScreenshot();
        Play("wait 0.02");
        string stream = Host.printed.Single(line => line.StartsWith("Java: android.content.Intent.putExtra(EXTRA_STREAM"));
        // The screenshot's line must come before the stream extra that carries its file.
        Assert.True(Host.printed.FindIndex(line => line.StartsWith("Screenshot: ")) < Host.printed.IndexOf(stream));
        string path = Regex.Match(stream, "file://(.*\\.png)").Groups[1].Value;
        Assert.Equal(Application.persistentDataPath, Path.GetDirectoryName(path));
        Assert.Equal(PngSignature, File.ReadAllBytes(path).Take(8));
        Assert.Contains("Java: android.content.Intent.putExtra(EXTRA_TEXT, I gave her a spa day and a new look!\n"
            + " https://play.google.com/store/apps/details?id=com.example.spadressup)", Host.printed);
        Assert.Contains("Java: android.content.Intent.setAction(ACTION_SEND)", Host.printed);
        Assert.Contains(Host.printed, line => line.StartsWith(
            "Java: com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent.createChooser("));
    }

    [Fact]
    public void InterstitialsShowAtOnceWhenReadyAndAreAskedForAgainAfterClose()
    {
        // By 0.04 s one interstitial of each network is loaded; the title already showed one
        // Chartboost ad, so this call makes two.
        Play("wait 0.04");
        AdsManager.getInstance.ShowAdmobInterstitial();
        AdsManager.getInstance.ShowChartboostInterstitial();
        Assert.Equal(1, Count("AdMob: interstitial shown"));
        Assert.Equal(2, Count("Chartboost: interstitial shown"));
        Play("wait 0.02");
        // Each network loads once at start and again after the close, giving two AdMob loads.
        // Chartboost caches three times, once at start and once after each of its two shows.
        Assert.Equal(2, Count("AdMob: interstitial interstitial-unit loaded, test devices test-device"));
        Assert.Equal(3, Count("Chartboost: interstitial cached"));
    }

    [Fact]
    public void RewardedVideoFromUnityAdsRewardsEachSubscriberOnce()
    {
        int rewards = 0;
        // Counts only this subscriber's calls, so a second delivery of the reward would give 2.
        AdsManager.OnCompleteRewardVideo += () => rewards++;
        Play("wait 0.04");
        AdsManager.getInstance.ShowRewarededVideo();
        Assert.Equal(1, rewards);
        Assert.Equal(1, Count("Unity Ads: video shown, Finished"));
    }

    [Fact]
    public void AnalyticsReachGameAnalyticsUnchanged()
    {
        Play("wait 0.02");
        Assert.Equal(1, Count("GameAnalytics: design event Game Started = 0"));
        AdsManager ads = AdsManager.getInstance;
        ads.LogCustomEvent("Level Won", 2.5f);
        ads.LogErrorEvent(GAErrorSeverity.Critical, "out of memory");
        ads.SetFacebookID("fb-42");
        ads.SetPlayerGender(GAGender.female);
        ads.SetPlayerBirthYear(1999);
        // Each call prints one line, in call order, with values passed through as given (2.5 stays
        // 2.5).
        Assert.Equal(new[] { "GameAnalytics: design event Level Won = 2.5", "GameAnalytics: error event Critical out of memory",
            "GameAnalytics: facebook id fb-42", "GameAnalytics: gender female", "GameAnalytics: birth year 1999" }, Host.printed.TakeLast(5));
    }

    [Fact]
    public void ToastAndNotificationReachTheJavaPluginAsStrings()
    {
        AndroidNative.getInstance.ShowToast("Hello");
        // The booleans reach the plugin as 1 and 0, and the texture as Base64 PNG text in the last
        // argument.
        AndroidNative.getInstance.ScheduleNotification("Spa", "Come back", 30, 7, "icon", true, false, new Texture2D(4, 3));
        AndroidNative.getInstance.ScheduleNotification("Spa", "Again", 5, 8, "icon", false, true, new Texture2D(4, 3));
        string plugin = "Java: com.dralenia.androidnativeplugin.AndroidNative.";
        Assert.Equal(plugin + "ShowToast(Hello)", Host.printed[Host.printed.Count - 3]);
        Assert.StartsWith(plugin + "ScheduleNotification(Spa, Come back, 30, 7, icon, 1, 0, ", Host.printed[Host.printed.Count - 2]);
        Assert.StartsWith(plugin + "ScheduleNotification(Spa, Again, 5, 8, icon, 0, 1, ", Host.printed.Last());
        // The Base64 text is the piece after the last ", ", with the closing parenthesis trimmed.
        string base64 = Host.printed.Last().Split(", ").Last().TrimEnd(')');
        byte[] png = Convert.FromBase64String(base64);
        Assert.Equal(PngSignature, png.Take(8));
        // In a PNG, bytes 16 to 23 hold the width and height as big-endian 32-bit numbers: here 4
        // and 3, the texture's size.
        Assert.Equal(new byte[] { 0, 0, 0, 4, 0, 0, 0, 3 }, png.Skip(16).Take(8));
    }

    [Fact]
    public void OnlyTapParticlesAndCompletionPlayTheirClips()
    {
        foreach (SOUNDEFFECT effect in Enum.GetValues(typeof(SOUNDEFFECT)))
            AudioManager.getInstance.PlayEffect(effect);
        // Every effect is played, but only these three print, in the enum's order.
        Assert.Equal(new[] { "Sound: uiTap", "Sound: particles", "Sound: completion" }, Host.printed.Where(line => line.StartsWith("Sound:")));
    }

    [Theory]
    [InlineData(CamSideScript.ScreenEdge.LEFT, -7.5f, 2)]
    [InlineData(CamSideScript.ScreenEdge.RIGHT, 8.5f, 2)]
    [InlineData(CamSideScript.ScreenEdge.TOP, 1, 5.5f)]
    [InlineData(CamSideScript.ScreenEdge.BOTTOM, 1, -5.5f)]
    [InlineData(CamSideScript.ScreenEdge.TOPLEFT, -7.5f, 5.5f)]
    [InlineData(CamSideScript.ScreenEdge.TOPRIGHT, 8.5f, 5.5f)]
    [InlineData(CamSideScript.ScreenEdge.BOTTOMLEFT, -7.5f, -5.5f)]
    [InlineData(CamSideScript.ScreenEdge.BOTTOMRIGHT, 8.5f, -5.5f)]
    public void CamSideScriptPutsAnObjectOnItsEdgeOrCorner(CamSideScript.ScreenEdge edge, float x, float y)
    {
        GameObject sign = new GameObject("sign");
        sign.transform.position = new Vector3(1, 2, 0);
        // A 100-pixel sprite at 100 pixels per unit is 1 by 1 world units. The data show that LEFT
        // and RIGHT keep the starting y of 2, and TOP and BOTTOM keep x of 1.
        sign.AddComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f), 100);
        CamSideScript camSide = sign.AddComponent<CamSideScript>();
        camSide.screenEdge = edge;
        camSide.xOffset = 0.5f;
        Play("wait 0.02");
        Assert.Equal(x, sign.transform.position.x, 4);
        Assert.Equal(y, sign.transform.position.y, 4);
    }

    [Fact]
    public void SpriteManagerGivesSpritesThumbnailsAndIndexedSpritesByType()
    {
        SpriteManager sprites = SpriteManager.getInstance;
        Assert.Equal(new[] { "DRESS_0", "DRESS_1", "DRESS_2" }, sprites.LoadSprites(TYPE.DRESS).Select(sprite => sprite.name));
        Assert.Equal("DRESS_thumb2", sprites.LoadThumbs(TYPE.DRESS)[2].name);
        Assert.Equal("MASKARA_2", sprites.LoadThumbs(TYPE.MASKARA)[2].name);
        Assert.Equal("BAG_1", sprites.LoadSpriteAtIndex(TYPE.BAG, 1).name);
        // Type 99 is outside the enum, and each loader gives null for it.
        Assert.Null(sprites.LoadSprites((TYPE)99));
        Assert.Null(sprites.LoadThumbs((TYPE)99));
        Assert.Null(sprites.LoadSpriteAtIndex((TYPE)99, 0));
    }
}
