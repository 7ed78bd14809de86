using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The one short host: it does the engine's part for this game. It registers the scenes, starts
/// in the menu and reads a player's input as commands, one a line, until the input ends (see the
/// README). Everything the scripts and the stand-ins print goes to standard output.
/// </summary>
public static class Host
{
    static readonly Dictionary<string, Collider> others = new Dictionary<string, Collider>();

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) Do(line);
    }

    public static void Start()
    {
        Engine.Reset();
        others.Clear();
        Scenes.Register();
        Engine.Load("TukTukMenu");
        Engine.Frame();
    }

    /// <summary>The first active object of the loaded scene by that name.</summary>
    public static GameObject Find(string name) => Engine.Objects().FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    public static void Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        Console.WriteLine("> " + string.Join(" ", words));
        try
        {
            switch (words[0])
            {
                case "click": Click(words[1], words.Length > 2 ? words[2] : null); break;
                case "enter": Engine.Touch(Trigger(words[1]), Other(words[2])); break;
                case "exit": Engine.Untouch(Trigger(words[1]), Other(words[2])); break;
                case "key": Engine.Press(Enum.Parse<KeyCode>(words[1])); break;
                case "load": SceneManager.LoadScene(words[1]); break;
                case "wait":
                    for (int i = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / Engine.FrameLength); i > 0; i--) Engine.Frame();
                    return;
                case "show": foreach (var root in Engine.Roots) Show(root, ""); return;
                case "prefs": foreach (var pref in Engine.Prefs) Console.WriteLine(pref.Key + " = " + pref.Value); return;
                default: Console.WriteLine("unknown command: " + words[0]); return;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is NullReferenceException)
        {
            Console.WriteLine("cannot do that: " + e.Message);
            return;
        }
        // One frame, and one more when a scene was loaded in it, so that its Start calls have run.
        if (Engine.Frame()) Engine.Frame();
    }

    /// <summary>A UI button wired to that public method of the script's first active instance is pressed.</summary>
    static void Click(string target, string argument)
    {
        var parts = target.Split('.');
        var script = Engine.Objects().Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>())
            .FirstOrDefault(s => s.GetType().Name == parts[0] && s.enabled);
        var method = script?.GetType().GetMethod(parts[1]);
        if (method == null || method.Name == "PurchaseSuccessful") { Console.WriteLine("no button for " + target); return; }
        var parameter = method.GetParameters().FirstOrDefault();
        object value = parameter == null ? null : parameter.ParameterType == typeof(GameObject) ? Find(argument) : int.Parse(argument);
        Engine.Send(script, parts[1], value);
    }

    static GameObject Trigger(string name) => Find(name) ?? throw new ArgumentException("no active object named " + name);

    /// <summary>The collider of the spawned bus for its tags, else one that stands for a thing with that tag.</summary>
    static Collider Other(string tag)
    {
        var inScene = Engine.Objects().FirstOrDefault(o => o.activeInHierarchy && o.CompareTag(tag) && o.GetComponent<Collider>() != null);
        if (inScene != null) return inScene.GetComponent<Collider>();
        if (!others.TryGetValue(tag, out var other))
        {
            var thing = Engine.Prefab(tag);
            thing.tag = tag;
            others[tag] = other = thing.AddComponent<BoxCollider>();
        }
        return other;
    }

    static void Show(GameObject obj, string path)
    {
        if (!obj.activeSelf) return;
        path += obj.name;
        var states = obj.GetComponents<Component>().Select(c => c.Describe()).Where(s => s != null).ToList();
        Console.WriteLine(states.Count == 0 ? path : path + ": " + string.Join(", ", states));
        for (int i = 0; i < obj.transform.childCount; i++) Show(obj.transform.GetChild(i).gameObject, path + "/");
    }
}
