using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, on fresh PlayerPrefs, with its output captured, and drives
/// it with the example's typed lines.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        GameConstants.GameJustStarted = true;
        Scenes.Register();
        Restart();
    }

    protected string Output() => output.ToString();

    protected void ClearOutput() => output.GetStringBuilder().Clear();

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Scenes.Command(line);
        }
    }

    protected static GameObject Find(string name) => Engine.Find(name);

    protected static T Get<T>(string name) => Engine.Find(name).GetComponent<T>();

    protected static bool Active(string name) => Engine.Find(name).activeInHierarchy;

    protected static void Play(int level) => Do("click Menus PlayLevel " + level, "wait 0.02");

    protected static void Restart()
    {
        Engine.Load("Main_Menu");
        Engine.Frame();
    }
}
