/*
 * Tests for the level picker, reached by clicking play. They cover the unlocked-level count kept
 * in PlayerPrefs under "UnlockedLevels", browsing limits on GameVariables.levelNo, the lock dialog
 * and loading a level's scene.
 */
using UnityEngine;
using Xunit;

public class PickerTests : GameTest
{
    [Fact]
    public void AFirstStartUnlocksTheFirstLevelAlone()
    {
        Run("click play");
        // With nothing stored, reaching the picker writes 1, so only index 0 is playable.
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.False(Active("locked"));
        Run("click right");
        Assert.True(Active("locked"));
    }

    [Fact]
    public void BrowsingStopsAtBothEnds()
    {
        Run("click play", "click left");
        Assert.Equal(0, GameVariables.levelNo);
        Assert.True(Active("level1") && Active("image1"));
        // Ten clicks from 0 would reach 10 without a limit. The expected stop is 9, the last of
        // ten levels.
        for (int i = 0; i < 10; i++)
            Run("click right");
        Assert.Equal(9, GameVariables.levelNo);
        // Object names count from 1, so levelNo 9 shows level10 and image10.
        Assert.True(Active("level10") && Active("image10") && !Active("level9") && !Active("image9"));
        Run("click left");
        Assert.True(Active("level9") && Active("image9") && !Active("level10") && !Active("image10"));
    }

    [Fact]
    public void ALockedLevelOpensTheLockDialogAndBlocksTheButtonsUntilOk()
    {
        // One right click reaches index 1, which is locked when only one level is unlocked.
        Run("click play", "click right", "click select");
        Assert.True(Active("lockDialog"));
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        AssertEnabled(false, "left", "right", "select", "back");
        Run("click OK");
        Assert.False(Active("lockDialog"));
        AssertEnabled(true, "left", "right", "select", "back");
    }

    [Fact]
    public void AnUnlockedLevelLoadsItsScene()
    {
        PlayerPrefs.SetInt("UnlockedLevels", 3);
        Run("click play", "click right", "click right", "click select");
        // With three unlocked, two right clicks reach levelNo 2, expected as build index 5 and
        // scene BhLevel3.
        Assert.Equal(5, Application.loadedLevel);
        Assert.Equal("BhLevel3", Application.loadedLevelName);
    }

    [Fact]
    public void BackReturnsToTheMenu()
    {
        Run("click play", "click back");
        Assert.Equal("Menu", Application.loadedLevelName);
    }
}
