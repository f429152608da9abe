/*
 * Drives the menu scene through Player's commands and checks what it leaves behind: object
 * positions, button and dialog flags, the engine's quit flag, and the ad and link lines in the
 * log. Each test starts from the base constructor's new run, so Log already holds the menu's
 * first-frame output, while Do returns only what its own commands wrote. Tests that change
 * TsAdsManager fields clear FirstTimeFlag first and then send Start, which replays a first start
 * with the new settings.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Player
{
    [Fact]
    public void HandsBobTheirHintsForEver()
    {
        // Each of the 240 samples runs one "wait 0" before reading, so the arrays hold successive
        // readings of HandMove's height and HandRight's x.
        var down = Enumerable.Range(0, 240).Select(_ => { Do("wait 0"); return At("HandMove").y; }).ToArray();
        var left = Enumerable.Range(0, 240).Select(_ => { Do("wait 0"); return At("HandRight").x; }).ToArray();
        // Both hands must sweep exactly 0.1 units, to three decimals: HandMove between y -0.6 and
        // -0.5, HandRight between x 2.4 and 2.5.
        Assert.Equal(-0.6, down.Min(), 3);
        Assert.Equal(-0.5, down.Max(), 3);
        Assert.Equal(2.4, left.Min(), 3);
        Assert.Equal(2.5, left.Max(), 3);
        // Each turn back and forth: twice a second for the hand that bobs at 0.1 units a second.
        Assert.True(Turns(down) >= 3 && Turns(left) >= 5, Turns(down) + " and " + Turns(left) + " turns");
    }

    static int Turns(float[] values)
    {
        // Counts the points where successive differences change sign, that is, peaks and troughs.
        // For 0, 1, 0 the product at i = 2 is -1 times 1, which is one turn. A flat step has sign
        // 0, so it never counts. It needs at least two values, or Range's count goes negative.
        return Enumerable.Range(2, values.Length - 2).Count(i => Math.Sign(values[i] - values[i - 1]) * Math.Sign(values[i - 1] - values[i - 2]) < 0);
    }

    [Fact]
    public void ExitDialogComesOnEscapeAndGoesOnNoOrRateAndYesQuits()
    {
        // Escape moves the dialog to the origin and disables the menu buttons behind it; No, and
        // later Rate, each send it back to x = 10 and enable the buttons again.
        Do("key Escape", "wait 0.5");
        Assert.Equal(new Vector3(0, 0, 0), At("ExitDialog"));
        Assert.True(GameManager.Instance.b_ExitDialogEnable);
        Assert.False(Get<tk2dButton>("Play").enabled || Get<tk2dButton>("RateUs").enabled);

        Do("click No", "wait 0.5");
        Assert.Equal(new Vector3(10, 0, 0), At("ExitDialog"));
        Assert.False(GameManager.Instance.b_ExitDialogEnable);
        Assert.True(Get<tk2dButton>("Play").enabled && Get<tk2dButton>("RateUs").enabled);

        Do("key Escape", "wait 0.5", "click Rate", "wait 0.5");
        Assert.Equal(new Vector3(10, 0, 0), At("ExitDialog"));
        Assert.False(GameManager.Instance.b_ExitDialogEnable);
        Assert.True(Get<tk2dButton>("Play").enabled && Get<tk2dButton>("RateUs").enabled);

        // There is no wait after Escape: Yes is clicked at once and must still write a quit line
        // and set Engine.Quitting.
        Assert.Contains("quit", Do("key Escape", "click Yes"));
        Assert.True(Engine.Quitting);
    }

    [Fact]
    public void AdsStartOncePerRun()
    {
        // Log spans the whole run, so each start-up line must match exactly one line; reloading
        // the menu afterwards must write no ad line at all.
        foreach (var line in new[] { "ad: banner at the Top, child-directed", "ad: interstitial loaded", "ad: video ads initialised", "ad: Chartboost interstitial cached" })
            Assert.Single(Log.Split('\n'), l => l.StartsWith(line));
        Assert.DoesNotContain("ad:", Do("scene 0", "wait 1"));
    }

    [Fact]
    public void BannerFollowsPositionAndRequestFollowsGenre()
    {
        // Another run's first start, with other settings.
        TsAdsManager.FirstTimeFlag = false;
        Get<TsAdsManager>("AdsManager").BannerPosition = AMPosition.Bottom;
        Get<TsAdsManager>("AdsManager").GameGenre = GameType.Game3D;
        // The \r is dropped so that the \n pins the line's end: with Game3D the banner line
        // carries no child-directed suffix.
        Assert.Contains("ad: banner at the Bottom\n", Do("send AdsManager Start").Replace("\r", ""));
    }

    [Fact]
    public void StoreLinksOpenNothingWhileTheExitDialogIsUp()
    {
        // With the dialog open, neither store link writes an open line; after No, both do.
        Assert.DoesNotContain("open", Do("key Escape", "send AdsManager RateUs", "send AdsManager LoadMoreFun"));
        var links = Do("click No", "send AdsManager RateUs", "send AdsManager LoadMoreFun");
        Assert.Contains("open market://details?id=com.example.phonerepair", links);
        Assert.Contains("open market://search?q=pub:Example Publisher One", links);
    }

    [Fact]
    public void UnityAdShowsTheVideoWhenReadyAndTheInterstitialOtherwise()
    {
        var ad = Do("send AdsManager ShowUnityAd");
        // With \r removed, this matches only a line that ends right after "interstitial".
        Assert.Contains("ad: interstitial\n", ad.Replace("\r", ""));
        Assert.DoesNotContain("ad: video,", ad);

        // Another run's first start, with a game id for the video ads.
        TsAdsManager.FirstTimeFlag = false;
        // Once PSUnityID is set and Start is replayed, ShowUnityAd logs the video placement and no
        // bare interstitial line.
        Get<TsAdsManager>("AdsManager").PSUnityID = "1234567";
        ad = Do("send AdsManager Start", "send AdsManager ShowUnityAd");
        Assert.Contains("ad: video, placement video", ad);
        Assert.DoesNotContain("ad: interstitial\n", ad.Replace("\r", ""));
    }
}
