using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the host as a player's commands do and reads what a player would see.</summary>
static class Play
{
    /// <summary>Starts the program anew in the menu, then runs the commands; returns what was printed.</summary>
    public static string Run(params string[] commands)
    {
        var output = Capture(Host.Start);
        return output + More(commands);
    }

    public static string More(params string[] commands) => Capture(() => { foreach (var command in commands) Host.Do(command); });

    static string Capture(Action action)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try { action(); } finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>A new start with these preferences stored, then the scene loaded.</summary>
    public static string Load(string scene, params (string key, int value)[] prefs)
    {
        Run();
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        return More("load " + scene);
    }

    /// <summary>Level n from its objective dialogue: OK, then two seconds.</summary>
    public static string Level(int n, params (string, int)[] prefs)
    {
        var log = Load("Level1", ((string, int)[])[("Level", n), .. prefs]);
        return log + More("click Objectives.OkObjectiveClicked", "wait 2");
    }

    public static bool Shown(string name) => Host.Find(name) != null;
    public static T Get<T>(string name) where T : class => Host.Find(name).GetComponent<T>();
    public static string Text(string name) => Get<Text>(name).text;
    public static float Fill(string name) => Get<Image>(name).fillAmount;
    public static bool Playing(string name) => Get<AudioSource>(name).isPlaying;
    public static int Pref(string key) => PlayerPrefs.GetInt(key, -1);
    public static int Count(string log, string part) => log.Split(part).Length - 1;
    public static GameObject Bus => Host.Find("GameManager").GetComponent<GameManager>().newJeep;
}
