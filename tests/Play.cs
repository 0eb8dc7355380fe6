using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene as the game does and plays it with the host's typed commands.</summary>
static class Play
{
    /// <summary>A fresh run: nothing saved, then the given saved values, then the scene.</summary>
    public static void Open(string scene, Action saved = null)
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        PlayerSelection_Script.BIKEIndex = 0;
        RateUs_Script.counterRate = 0;
        SoundManager.SetVolumeMusic(1);
        SoundManager.SetVolumeSFX(1);
        saved?.Invoke();
        Program.Register();
        SceneManager.LoadSceneAsync(scene);
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>The race scene with the saved values a menu run leaves; first-race instructions already seen.</summary>
    public static void Race(string mode, int tournament = 0, int round = 0, Action saved = null)
    {
        Open("GamePlay", () =>
        {
            PlayerPrefs.SetString("mode", mode);
            PlayerPrefs.SetInt("tournament", tournament);
            PlayerPrefs.SetInt("round" + tournament, round);
            PlayerPrefs.SetInt("GO" + (PlayerSelection_Script.BIKEIndex + 1), 1);
            PlayerPrefs.SetInt("tournamenttutorail", 1);
            PlayerPrefs.SetInt("eliminationtutorail", 1);
            PlayerPrefs.SetInt("uitutorial", 1);
            saved?.Invoke();
        });
    }

    /// <summary>Taps the tap button about three times a second; returns what was printed.</summary>
    public static string Tap(float seconds)
    {
        string printed = "";
        for (float t = 0; t < seconds; t += 0.3f) printed += Type("click Tap", "wait 0.3");
        return printed;
    }

    /// <summary>Taps until the panel shows; returns what was printed.</summary>
    public static string TapUntil(string panel, float seconds = 90)
    {
        string printed = "";
        for (float t = 0; t < seconds && !Shown(panel); t += 0.3f) printed += Tap(0.3f);
        Assert.True(Shown(panel), panel + " did not open");
        return printed;
    }

    /// <summary>Runs frames until the condition holds or the seconds run out.</summary>
    public static bool Until(Func<bool> condition, float seconds)
    {
        for (int i = 0; i < seconds * 60; i++)
        {
            if (condition()) return true;
            Engine.Frame();
        }
        return condition();
    }

    public static PlayerAnimator Player { get { return UnityEngine.Object.FindObjectOfType<PlayerAnimator>(); } }

    /// <summary>Loads a scene again, as the game does, keeping what is saved.</summary>
    public static void Reload(string scene)
    {
        SceneManager.LoadSceneAsync(scene);
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>Types the commands; returns what the game printed and logged meanwhile.</summary>
    public static string Type(params string[] lines)
    {
        TextWriter output = Console.Out, log = Console.Error;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        Console.SetError(printed);
        try
        {
            foreach (string line in lines) Program.Execute(line);
        }
        finally
        {
            Console.SetOut(output);
            Console.SetError(log);
        }
        return printed.ToString();
    }

    public static bool Shown(string name) { return GameObject.Find(name) != null; }

    public static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

    public static float Y(string name) { return GameObject.Find(name).transform.localPosition.y; }

    public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
}
