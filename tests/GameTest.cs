using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test plays a new game from the menu, as the example builds it, with five bullets, which the
// shooting part (not in these scripts) would hand out.
public abstract class GameTest
{
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        GameVariables.levelNo = GameVariables.points = GameVariables.reviewCount = 0;
        GameVariables.bullets = 5;
        GameVariables.isZoom = false;
        Time.timeScale = 1;
        Application.quitRequested = false;
        MoPub.calls.Clear();
        MoPub.visibleBanners.Clear();
        Program.Begin();
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Program.Run(line);
    }

    // Loads the level's scene as the engine would and runs its first frame.
    protected static void Level(int number)
    {
        Engine.Load(number + 2);
        Run("frames 1");
    }

    protected static GameObject Find(string name) => Program.Find(name);

    protected static bool Active(string name) => Find(name).activeInHierarchy;

    protected static T Get<T>(string name) => Find(name).GetComponent<T>();

    protected static void AssertEnabled(bool expected, params string[] names) =>
        Assert.All(names, name => Assert.Equal(expected, Get<Behaviour>(name).enabled));
}
