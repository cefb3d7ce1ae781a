/*
 * Tests for the menu scene, driven by command strings passed to Run. They check the ordered log of
 * ad calls in MoPub.calls, the back-key exit dialog and its effect on Time.timeScale and button
 * states, and which scene is loaded. The remove-ads flag in PlayerPrefs is set before frames run,
 * so each case starts from a known ad state.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void StartSetsUpTheBannerLoadsThreeInterstitialsAndShowsAdsUnlessRemoved(int removed, bool shown)
    {
        // A value of 0 keeps ads on, so show calls follow. A value of 1 stops them, leaving only
        // the banner creation and the three loads.
        PlayerPrefs.SetInt(MoPubAds._RemoveAdPrefs, removed);
        Run("frames 1");
        var expected = new List<string> { "create banner banner at TopLeft", "load interstitial interstitial-on-start",
            "load interstitial interstitial-on-pause", "load interstitial interstitial-on-gameplay-end" };
        if (shown)
            expected.AddRange(new[] { "show interstitial interstitial-on-start", "show banner banner" });
        // List equality compares order too, so the shows must come after all three loads.
        Assert.Equal(expected, MoPub.calls);
    }

    [Fact]
    public void PlayShowsAnInterstitialAndOpensThePicker()
    {
        var sound = Get<AudioSource>("play");
        Run("frames 1", "click play");
        Assert.True(sound.isPlaying);
        // Index ^1 takes the most recent ad call, so the interstitial show must be the last call
        // made after the click.
        Assert.Equal("show interstitial interstitial-on-start", MoPub.calls[^1]);
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }

    [Fact]
    public void MoreGamesOpensTheDeveloperPage()
    {
        Run("click moreApps");
        Assert.Contains("open url: https://play.google.com/store/apps/developer?id=Example+Games", output.ToString());
    }

    [Fact]
    public void TheBackKeyFreezesTheMenuUntilNoAndQuitsOnYes()
    {
        Run("frames 1", "escape");
        // A time scale of 0 is how the test detects the frozen menu.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("panel") && Active("exitScreen"));
        AssertEnabled(false, "play", "moreApps", "music");
        Run("click no");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("panel") || Active("exitScreen") || Application.quitRequested);
        AssertEnabled(true, "play", "moreApps", "music");
        // The first escape's dialog was closed by "no", so escape is pressed again to reach "yes".
        Run("escape", "click yes");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void TheRemoveAdsButtonHidesOnceAdsAreRemoved()
    {
        Run("frames 1");
        Assert.True(Active("removeAds"));
        PlayerPrefs.SetInt(MoPubAds._RemoveAdPrefs, 1);
        // The flag changes mid-run, and the button is expected to hide after one more frame
        // without reloading the scene.
        Run("frames 1");
        Assert.False(Active("removeAds"));
    }
}
