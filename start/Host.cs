using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part of a run: registers the scenes and prefabs, loads a scene, runs frames and hands
/// typed input to the game.
/// </summary>
public static class Host
{
    /// <summary>
    /// A fresh start of the game, as a new run of the program would be.
    /// </summary>
    public static void Launch(string scene)
    {
        Engine.Reset();
        ResetStatics();
        MenuScene.Register();
        RaceScene.Register();
        SceneManager.LoadScene(scene == "race" ? "Race" : "Menu");
        Engine.Step();
    }

    /// <summary>
    /// Runs one typed command; every command but show and wait plays one frame after it.
    /// </summary>
    public static string Do(string command)
    {
        string[] words = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return "";
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "click":
                Button button = Engine.Objects.Where(go => go.activeInHierarchy && go.name == rest)
                    .Select(go => go.GetComponent<Button>()).LastOrDefault(b => b != null);
                if (button == null || !button.isActiveAndEnabled || !button.interactable)
                    return "no button " + rest + "\n";
                button.onClick.Invoke();
                break;
            case "wait":
                Engine.Run(Number(words[1]));
                return "";
            case "tilt":
                Input.Tilt(Number(words[1]));
                break;
            case "key":
                Input.PressKey(words[1]);
                break;
            case "mouse":
                Input.Click(Number(words[1]), Number(words[2]));
                break;
            case "scroll":
                GameObject bar = GameObject.Find(string.Join(" ", words.Skip(1).Take(words.Length - 2)));
                if (bar == null || bar.GetComponent<Scrollbar>() == null)
                    return "no scrollbar\n";
                bar.GetComponent<Scrollbar>().value = Number(words[words.Length - 1]);
                break;
            case "show":
                return Engine.Show(words.Length > 1 ? rest : null);
            default:
                return "commands: click NAME, wait SECONDS, tilt X, key K, mouse X Y, scroll NAME VALUE, show [NAME], quit\n";
        }
        Engine.Step();
        return "";
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The game's static values go back to what a new process would have: their first values,
    /// taken at the first launch, before any script ran (a type initializer cannot be run again).
    /// </summary>
    static Dictionary<FieldInfo, object> initial;

    static void ResetStatics()
    {
        if (initial == null)
            initial = typeof(GameManager).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => Copy(f.GetValue(null)));
        foreach (KeyValuePair<FieldInfo, object> field in initial)
            field.Key.SetValue(null, Copy(field.Value));
    }

    static object Copy(object value)
    {
        return value is Array array ? array.Clone() : value;
    }
}
