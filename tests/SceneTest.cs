using System;
using System.Linq;
using ChartboostSDK;
using GoogleMobileAds.Android;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine stand-in is one world: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the scene as the example builds it and plays it with the example's commands.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected const string ToSpa = "tap Play; wait 1.4";
    /// <summary>
    /// Soap and shower, the three pimples, both masks with their showers and the towel, the blower.
    /// </summary>
    protected const string SpaSteps = "touch 800 500; wait 4.3; touch 720 550; wait 0.6; touch 880 550; wait 0.6; touch 800 420; wait 0.6; "
        + "wait 10.5; touch 800 650; wait 2.2; lift";
    protected const string ToDressup = ToSpa + "; " + SpaSteps + "; tap nextBtn; wait 1.2";

    protected SceneTest()
    {
        GameScene.Build();
        Host.StartScene();
    }

    public void Dispose()
    {
        Advertisement.videoResult = ShowResult.Finished;
        Chartboost.hasAds = true;
        InterstitialClient.hasAds = true;
        AdsManager.OnCompleteRewardVideo = null;
    }

    protected static void Play(string commands)
    {
        foreach (string command in commands.Split(';'))
            Program.Command(command);
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name).activeInHierarchy;
    }

    protected static SpriteRenderer Renderer(string name)
    {
        return GameObject.Find(name).GetComponent<SpriteRenderer>();
    }

    protected static int Count(string line)
    {
        return Host.printed.Count(printed => printed == line);
    }
}
