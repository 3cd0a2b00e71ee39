using System;
using System.IO;
using System.Linq;
using Assets.Scripts.Singleton;
using UnityEngine;
using Xunit;

/// <summary>Runs the game through the host as a typed session does, on a prefs file of its own.</summary>
public static class Play
{
    /// <summary>A first run of the program: new prefs, StartScene loaded.</summary>
    public static void NewGame()
    {
        Host.Boot(Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N") + ".prefs"));
    }

    /// <summary>The program started again on the same prefs file.</summary>
    public static void Restart() => Host.Boot(UnityHost.PrefsPath);

    /// <summary>Runs host commands; returns what they and the game printed.</summary>
    public static string Do(params string[] lines)
    {
        var output = new StringWriter();
        TextWriter hostOut = Host.Out, consoleOut = Console.Out;
        Host.Out = output;
        Console.SetOut(output);
        try { foreach (string line in lines) Host.Run(line); }
        finally { Host.Out = hostOut; Console.SetOut(consoleOut); }
        return output.ToString();
    }

    public static StorageLocal Storage => Singleton<StorageLocal>.Instance;
    public static GameObject Find(string path) => Host.Find(path);
    public static T Get<T>(string path) where T : Component => Host.Find(path).GetComponent<T>();

    /// <summary>No lifecycle method or coroutine has thrown.</summary>
    public static void NoErrors() => Assert.True(UnityHost.Errors.Count == 0, string.Join("\n", UnityHost.Errors.Select(e => e.ToString())));
}
