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
        RateUs_Script.counterRate = 0;
        PlayerSelection_Script.BIKEIndex = 0;
        SoundManager.SetVolumeMusic(1);
        SoundManager.SetVolumeSFX(1);
        saved?.Invoke();
        Program.Register();
        SceneManager.LoadSceneAsync(scene);
        Engine.Frame();
        Engine.Frame();
    }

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
