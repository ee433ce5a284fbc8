using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as example/ does and drives it with the program's own commands.</summary>
static class Game
{
    public static List<string> Lines = new List<string>();

    public static void Start(params int[] scenes)
    {
        Engine.Reset();
        Lines = new List<string>();
        Engine.Output = Lines.Add;
        Scenes.Register();
        Engine.LoadScene(0);
        Engine.Step();
        foreach (int scene in scenes)
        {
            Engine.LoadScene(scene);
            Engine.Step();
        }
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands) Commands.Run(command);
    }

    /// <summary>Each Space once the last voice has ended, then the voice of the last line.</summary>
    public static void Talk(int spaces)
    {
        for (int i = 0; i < spaces; i++) Do("wait 2.1", "space");
        Do("wait 2.1");
    }

    public static GameObject Find(string name) => GameObject.Find(name);

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>How many lines said so since the mark.</summary>
    public static int Count(string part, int from = 0) => Lines.Skip(from).Count(line => line.Contains(part));
}
