/*
 * Plays the level scenes through the example's commands and checks what the level scripts do at
 * start, on pause, at a review prompt, at a round's end, and on unlocking, zoom, drags, labels and
 * bird paths. Level(n) loads BhLevel n at build index n + 2 and runs one frame, so every Start has
 * run. A click's own frame comes after any scene load it asked for.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void StartSetsTheLevelAndKeepsTouchOffUntilNext()
    {
        Level(1);
        Assert.Equal(1, GameVariables.levelNo);
        Assert.True(Active("objectives"));
        AssertEnabled(false, "TouchPanel");
        Run("click next");
        Assert.False(Active("objectives"));
        AssertEnabled(true, "TouchPanel");
    }

    [Theory]
    [InlineData("review", true)]
    [InlineData("no", false)]
    public void EveryThirdCompletedLevelAsksForAReview(string answer, bool opensTheStore)
    {
        Level(1);
        // 4, 5 and 5 are the points these tests use to complete levels 1, 2 and 3. Each ok loads
        // the next level and the click's frame starts it, so three rounds end on BhLevel4.
        foreach (int target in new[] { 4, 5, 5 })
            Run("points " + target, "frames 1", "click ok");
        Assert.Equal("BhLevel4", Application.loadedLevelName);
        Assert.True(Active("reviewPrompt"));
        Assert.False(Active("objectives"));
        Assert.Equal(0, Time.timeScale);
        AssertEnabled(false, "TouchPanel", "fire", "zoom", "pause");
        Run("click " + answer);
        Assert.False(Active("reviewPrompt"));
        Assert.True(Active("objectives"));
        Assert.Equal(1, Time.timeScale);
        AssertEnabled(true, "TouchPanel", "fire", "zoom", "pause");
        // Only the review answer opens the store page. Either answer closes the prompt and
        // restores the level.
        Assert.Equal(opensTheStore, output.ToString().Contains("open url: https://play.google.com/store/apps/details?id=com.example.bird.hunting"));
    }

    [Fact]
    public void PauseFreezesTheLevelUntilResume()
    {
        Level(1);
        Run("click next", "click pause");
        Assert.True(Active("pauseDialogue"));
        Assert.Equal("show interstitial interstitial-on-pause", MoPub.calls[^1]);
        AssertEnabled(false, "TouchPanel", "fire", "zoom", "pause", "reviewBtn");
        var bird = Find("bird1").transform;
        // Vector3 is a struct, so `at` keeps the position from before the frames.
        var at = bird.position;
        Run("frames 10");
        Assert.Equal(at, bird.position);
        Run("click resume");
        Assert.False(Active("pauseDialogue"));
        AssertEnabled(true, "TouchPanel", "fire", "zoom", "pause", "reviewBtn");
        Run("frames 1");
        Assert.NotEqual(at, bird.position);
    }

    [Theory]
    [InlineData("restart", "BhLevel2", "interstitial-on-gameplay-end")]
    [InlineData("back", "Menu", "interstitial-on-start")]
    public void FromPauseTheLevelRestartsOrIsLeft(string button, string scene, string interstitial)
    {
        Level(2);
        // Points are set during the pause, so the assertions show that leaving or restarting
        // resets them to 0 and the time scale to 1.
        Run("click next", "click pause", "points 3", "click " + button);
        Assert.Equal(scene, Application.loadedLevelName);
        Assert.Equal("show interstitial " + interstitial, MoPub.calls[^1]);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, GameVariables.points);
    }

    [Fact]
    public void TheObjectivesCanBeReviewedAndClosed()
    {
        Level(1);
        Run("click next", "click reviewBtn");
        Assert.True(Active("objectiveImg"));
        Assert.Equal(0, Time.timeScale);
        AssertEnabled(false, "TouchPanel", "fire", "zoom", "pause", "reviewBtn");
        Run("click close");
        Assert.False(Active("objectiveImg"));
        Assert.Equal(1, Time.timeScale);
        AssertEnabled(true, "TouchPanel", "fire", "zoom", "pause", "reviewBtn");
    }

    /// <summary>
    /// Each row gives the level, bullets and points, then the dialogue expected, the one that must
    /// stay hidden, and whether removeAds shows. With no bullets, 2 points loses levels 3 and 4,
    /// but 4 points still wins level 1. A level 3 loss leaves removeAds hidden, while a level 3 win
    /// shows it.
    /// </summary>
    [Theory]
    [InlineData(3, 0, 2, "gameOver", "levelComplete", false)]
    [InlineData(4, 0, 2, "gameOver", "levelComplete", true)]
    [InlineData(2, 3, 5, "levelComplete", "gameOver", false)]
    [InlineData(3, 3, 5, "levelComplete", "gameOver", true)]
    [InlineData(1, 0, 4, "levelComplete", "gameOver", false)]
    public void TheRoundEndsInALossOrAWin(int level, int bullets, int points, string shown, string hidden, bool removeAds)
    {
        Level(level);
        // Zoom is turned on first so the end of the round can be seen to turn it off. Across three
        // frames, the gameplay-end interstitial is still shown only once.
        Run("click next", "click zoom", "bullets " + bullets, "points " + points, "frames 3");
        Assert.True(Active(shown));
        Assert.False(Active(hidden));
        Assert.Equal(removeAds, Active("removeAds"));
        Assert.False(GameVariables.isZoom || Active("scope"));
        AssertEnabled(false, "TouchPanel", "fire", "zoom", "pause");
        Assert.Single(MoPub.calls, call => call == "show interstitial interstitial-on-gameplay-end");
    }

    [Theory]
    [InlineData(2, 5, 3)]
    [InlineData(1, 4, 2)]
    public void NextUnlocksALevelOnlyAfterTheHighestUnlockedOne(int level, int target, int unlocked)
    {
        // With two levels unlocked, completing level 2 raises the count to 3, while completing
        // level 1 leaves it at 2. Either way the next level loads, at build index level + 3.
        PlayerPrefs.SetInt("UnlockedLevels", 2);
        Level(level);
        Run("points " + target, "frames 1", "click ok");
        Assert.Equal(level + 3, Application.loadedLevel);
        Assert.Equal(unlocked, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.Equal(0, GameVariables.points);
    }

    [Theory]
    [InlineData(9, 4, "BhLevel10")]
    [InlineData(10, 10, "BhLevel1")]
    public void NextAfterTheLastLevelsGoesOnAndWrapsToTheFirst(int level, int target, string next)
    {
        Level(level);
        Run("points " + target, "frames 1", "click ok");
        Assert.Equal(next, Application.loadedLevelName);
    }

    [Theory]
    [InlineData("onCompletionrestart", "BhLevel2")]
    [InlineData("onCompletionhome", "Menu")]
    public void ACompletedLevelIsReplayedOrLeft(string button, string scene)
    {
        PlayerPrefs.SetInt("UnlockedLevels", 2);
        Level(2);
        Run("points 5", "frames 1", "click " + button);
        Assert.Equal(scene, Application.loadedLevelName);
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.Equal(0, GameVariables.points);
    }

    [Theory]
    [InlineData("OnGameOverrestart", "BhLevel1")]
    [InlineData("OnGameOverback", "Menu")]
    [InlineData("retry", "BhLevel1")]
    public void AfterALossTheLevelRestartsOrIsLeft(string button, string scene)
    {
        Level(1);
        // Bullets go back to 5 before the click because GameVariables outlives the scene load, and
        // the click's frame already runs in the reloaded level.
        Run("bullets 0", "points 2", "frames 1", "bullets 5", "click " + button);
        Assert.Equal(scene, Application.loadedLevelName);
        Assert.Equal(0, GameVariables.points);
        Assert.False(GameVariables.isZoom);
    }

    [Fact]
    public void ZoomNarrowsTheViewToTheScopeAndBack()
    {
        Level(1);
        Run("click next", "click zoom");
        Assert.True(GameVariables.isZoom && Active("scope"));
        Assert.False(Active("white") || Active("red") || Active("rifle"));
        // Zooming narrows the field of view from 60 to 20.
        Assert.Equal(20, Get<Camera>("camera").fieldOfView);
        Run("click zoom");
        Assert.False(GameVariables.isZoom || Active("scope"));
        Assert.True(Active("white") && Active("red") && Active("rifle"));
        Assert.Equal(60, Get<Camera>("camera").fieldOfView);
    }

    [Theory]
    [InlineData(1, 15f)]
    [InlineData(2, 20f)]
    [InlineData(7, 10.5f)]
    [InlineData(10, 10.5f)]
    public void DraggingTurnsTheCameraWithinTheLevelsPitchLimits(int level, float lowest)
    {
        Level(level);
        // The first drag gives pitch -65 and yaw 140 on every level tested. Dragging by -500 in y
        // then stops the pitch at that level's limit: 15, 20, or 10.5 on levels 7 and 10.
        Run("click next", "drag 200 200");
        var camera = Get<Camera>("camera").transform;
        Assert.Equal(-65, camera.localEulerAngles.x);
        Assert.Equal(140, camera.localEulerAngles.y, 3);
        Run("drag 0 -500");
        Assert.Equal(lowest, camera.localEulerAngles.x);
    }

    [Fact]
    public void TheLabelsShowPointsAndBullets()
    {
        Level(1);
        Run("points 3", "bullets 2", "frames 1");
        Assert.Equal("3", Get<Text>("points").text);
        // The bullet label puts a colon and two spaces before the count.
        Assert.Equal(":  2", Get<Text>("bullets").text);
    }

    [Fact]
    public void ABirdOnACircularPathGoesRoundAndBackToItsFirstNode()
    {
        Level(1);
        var bird = Get<Way_Points>("bird1");
        // Only changes of node index are recorded, and GetRange throws if fewer than five were
        // seen in the 300 frames.
        var nodes = new List<int> { bird.currentNodeIndex };
        for (int i = 0; i < 300; i++)
        {
            Run("frames 1");
            if (nodes[^1] != bird.currentNodeIndex)
                nodes.Add(bird.currentNodeIndex);
        }
        Assert.Equal(new[] { 0, 1, 2, 3, 0 }, nodes.GetRange(0, 5));
    }

    [Fact]
    public void ABirdOnAnOpenPathStopsAtItsLastNode()
    {
        Level(1);
        var bird = Get<Way_Points>("bird2");
        Run("frames 300");
        Assert.Equal(3, bird.currentNodeIndex);
        var at = bird.transform.position;
        Run("frames 10");
        Assert.Equal(at, bird.transform.position);
        // No error line means that no script threw during the frames, since Engine logs and skips
        // those, and that no load fell outside the build list.
        Assert.DoesNotContain("error", output.ToString());
    }

    [Fact]
    public void ABirdSetToStartFromANodeBeginsThere()
    {
        // Loaded without a frame so the start node can be changed before Start runs. openPath3 is
        // node index 2.
        Engine.Load(3);
        Get<Way_Points>("bird2").objectToMoveTowards = Find("openPath3").transform;
        Run("frames 1");
        Assert.Equal(2, Get<Way_Points>("bird2").currentNodeIndex);
    }

    [Fact]
    public void ABirdWaitsOnANewPathUntilItsStartNodeIsSet()
    {
        Level(1);
        var bird = Get<Way_Points>("bird1");
        // setNewPath aims the bird at the new path's first node at once. Even so, the bird doesn't
        // move until setCustomStartNode picks its start.
        bird.setNewPath(Get<PathWay>("openPath"));
        Assert.Same(Find("openPath1").transform, bird.objectToMoveTowards);
        var at = bird.transform.position;
        Run("frames 30");
        Assert.Equal(at, bird.transform.position);
        bird.setCustomStartNode(Find("openPath3"));
        Assert.Equal(2, bird.currentNodeIndex);
        Assert.Same(Find("openPath3").transform, bird.objectToMoveTowards);
        Run("frames 1");
        Assert.NotEqual(at, bird.transform.position);
    }
}
