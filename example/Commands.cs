using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The player's commands: wait SECONDS, space, hold DIRECTION... SECONDS, click NAME, hover NAME, look.
/// Each runs frames of the engine.
/// </summary>
public static class Commands
{
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string name = string.Join(" ", words.Skip(1));
        float seconds = 0;
        bool timed = words.Length > 1 && float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
        string[] directions = words.Skip(1).SkipLast(1).ToArray();

        switch (words[0])
        {
            case "wait" when timed && words.Length == 2:
                Engine.Run(seconds);
                break;
            case "space" when words.Length == 1:
                Engine.PressKey(KeyCode.Space);
                Engine.Step();
                break;
            case "hold" when timed && directions.Length > 0 && directions.All(d => d is "up" or "down" or "left" or "right"):
                Engine.Hold(directions);
                Engine.Run(seconds);
                Engine.Hold();
                break;
            case "click" when words.Length > 1:
                Point(name, target =>
                {
                    if (Scenes.Buttons.TryGetValue(target, out var onClick)) onClick();
                    Engine.MouseDown(target);
                });
                break;
            case "hover" when words.Length > 1:
                Point(name, Engine.MouseEnter);
                break;
            case "look" when words.Length == 1:
                foreach (var shown in Engine.Shown())
                {
                    string text = shown.GetComponent<Text>()?.text ?? shown.GetComponent<TMP_Text>()?.text;
                    var sprite = shown.GetComponent<SpriteRenderer>()?.sprite ?? shown.GetComponent<Image>()?.sprite;
                    Engine.Output($"{shown.name} {shown.transform.position}" +
                        (text != null ? $" text: {text}" : sprite != null ? $" sprite: {sprite.name}" : ""));
                }
                break;
            default:
                Engine.Output($"unknown command: {line}");
                break;
        }
    }

    static void Point(string name, Action<GameObject> act)
    {
        var target = GameObject.Find(name);
        if (target == null)
        {
            Engine.Output($"nothing shown is named {name}");
            return;
        }
        try
        {
            act(target);
        }
        catch (Exception e)
        {
            // As the engine does, a script's exception is logged and the game goes on.
            Engine.Output($"exception: {e}");
        }
        Engine.Step();
    }
}
