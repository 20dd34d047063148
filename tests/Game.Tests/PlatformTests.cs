/*
 * Checks the game's links to the platform: hints paid for with a video and limited by the network,
 * the store button, calls to the Android activity, and the ad SDK's callbacks. The Android stub
 * records every call in Engine.AndroidCalls. It answers LoadRewardVideo by sending SDKADBack with
 * the same argument to SDKAdaptController, so a requested video counts as watched within the same
 * click.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlatformTests : GameTest
{
    /// <summary>
    /// The texts of the hint lines currently shown.
    /// </summary>
    string[] HintLines() => Main.HindMessageList.Where(t => t.gameObject.activeSelf).Select(t => t.text).ToArray();

    [Fact]
    public void HintNeedsTheNetworkThenShowsOneMoreLineEachVideo()
    {
        Launch();
        Open(1);
        // Without a network, the watch button shows NetworkPanel and neither requests a video nor
        // opens the hint panel.
        Application.internetReachability = NetworkReachability.NotReachable;
        Scene.Click(Level.VideoButton);
        Scene.Click(scene.VideoWatchButton);
        Assert.True(Main.NetworkPanel.activeSelf);
        Assert.DoesNotContain(Engine.AndroidCalls, c => c.StartsWith("LoadRewardVideo"));
        Assert.False(Main.GameHintPanel.activeSelf);

        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        for (int i = 1; i <= 4; i++)
        {
            Scene.Click(Level.VideoButton);
            Scene.Click(scene.VideoWatchButton);
            // Each watched video shows one more line, up to three: on the fourth pass, i = 4 still
            // gives 3 lines, and GameHint1 stays at 3.
            Assert.Equal(Math.Min(i, 3), HintLines().Length);
        }
        Assert.Equal("1、从地上捡起香蕉", HintLines()[0]);
        Assert.Equal(3, PlayerPrefs.GetInt("GameHint1"));
        Assert.Contains("LoadRewardVideo(TYPE0)", Engine.AndroidCalls);
        // The hint panel is still open, so the game stays paused.
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void HintCountIsRememberedAcrossARestart()
    {
        // A saved count of 1 means the first video of this run already shows two lines.
        PlayerPrefs.SetInt("GameHint1", 1);
        Launch();
        Open(1);
        Scene.Click(Level.VideoButton);
        Scene.Click(scene.VideoWatchButton);
        Assert.Equal(2, HintLines().Length);
    }

    [Fact]
    public void PlatformCallsReachTheStoreAndTheActivity()
    {
        Launch();
        var output = new StringWriter();
        var console = Console.Out;
        // The store click's output goes to Console, so it is captured here; finally restores the
        // console even if the click throws.
        Console.SetOut(output);
        try { Scene.Click(scene.StoreButton); }
        finally { Console.SetOut(console); }
        Assert.Contains("OpenURL https://itunes.apple.com/cn/app/idYOUR_APP_ID", output.ToString());
        SDKAdaptController.ExitGame("bye");
        SDKAdaptController.WWWJumpURL("https://example.org");
        // Skip(1) leaves out the AdaptAndroidPanel() call made at launch.
        Assert.Equal(new[] { "ExitGame(bye)", "WWWJumpURL(https://example.org)" }, Engine.AndroidCalls.Skip(1));
        Main.GameHintLoad_1();
        Assert.True(Main.VideoShowPanel_1.activeSelf);
        Open(1);
        Scene.Click(Level.VideoButton);
        // Leaving the video panel hides it and asks Android to hide the interstitial.
        Scene.Click(scene.VideoBackButton);
        Assert.Equal("HideInterstitial(true)", Engine.AndroidCalls.Last());
        Assert.False(Main.VideoShowPanel.activeSelf);
    }

    [Fact]
    public void SdkCallbacksShowTheBannerAndChooseTheLoseScreen()
    {
        Launch();
        var sdk = GameObject.Find("SDKAdaptController");
        // The ad SDK's "true" answer sets isResultDefault to 1, so a loss shows result screen 1.
        // Its "false" answer sets it to 0, and a loss shows screen 3 with the defaet0 picture.
        sdk.SendMessage("SDKADBack", "SPLASH");
        sdk.SendMessage("SDKADBack", "true");
        Assert.Equal(1, PlayerPrefs.GetInt("isResultDefault"));
        Open(1);
        Main.GameResultIdea(false);
        Assert.True(Main.GameResultPanel.transform.GetChild(1).gameObject.activeSelf);
        sdk.SendMessage("SDKADBack", "false");
        Assert.Equal(0, PlayerPrefs.GetInt("isResultDefault"));
        Main.GameResultIdea(false);
        Assert.Equal("defaet0", Main.DefeatMessageImage0.GetComponent<Image>().sprite.name);
        Assert.True(Main.GameResultPanel.transform.GetChild(3).gameObject.activeSelf);
    }
}
