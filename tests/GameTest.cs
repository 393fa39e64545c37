using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on the scene MainMenu with no saved values, as the example does.</summary>
public abstract class GameTest
{
    private readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        // What the last test left waiting (UFE's delayed sounds) runs out before this one starts.
        Run("wait 0.2");
        Console.SetOut(output);
        Scene.Build();
        PlayerPrefs.DeleteAll();
        Scene.Open();
    }

    /// <summary>Example commands, each followed by a frame.</summary>
    protected static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Command(line.Split(new[] { ' ' }, 3));
            Engine.Frame();
        }
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static string Text(string name)
    {
        return Find(name).GetComponent<UnityEngine.UI.Text>().text;
    }

    protected string Output
    {
        get { return output.ToString(); }
    }
}
