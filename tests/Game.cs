using System;
using System.IO;
using EngineHost;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene as a fresh install would and runs its first frame.</summary>
static class Game
{
    static Game() => Scenes.Register();

    /// <summary>Clears the stored prefs and the scripts' static state, starts the game from Splash
    /// once (as the player would), lets <paramref name="setup"/> set what the test needs, then
    /// loads the scene.</summary>
    public static void Start(string scene, Action setup = null)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Input.touches = new Touch[0];
        UIController.SelectedMissionMode = 1;
        UIController.SelectedLevel = 1;
        UIController.LevelStar = 1;
        BaseUI.show = false;
        if (!AdsManager.Instance)
        {
            Host.Load("Splash");
            Host.Frame();
        }
        var sound = Find<SoundController>();
        if (sound)
            foreach (var source in new[] { sound.audio_1, sound.audio_2 })
            {
                source.clip = null;
                source.Stop();
            }
        setup?.Invoke();
        Host.Load(scene);
        Host.Frame();
    }

    public static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    public static GameObject Named(string name) => Host.Find(name);

    /// <summary>Runs frames of 1/60 s for about that many seconds.</summary>
    public static void Wait(float seconds) => Host.Frames((int)Math.Round(seconds * 60));

    /// <summary>What the game logs while the action runs.</summary>
    public static string Log(Action action)
    {
        var before = Console.Error;
        var log = new StringWriter();
        Console.SetError(log);
        try { action(); }
        finally { Console.SetError(before); }
        return log.ToString();
    }

    public static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + ", got " + actual);
}
