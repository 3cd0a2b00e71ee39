using UnityEngine;

/// <summary>The console host: boots the game on StartScene, then runs one command per stdin line.</summary>
public static class Program
{
    public static void Main()
    {
        Host.Boot();
        string line;
        while ((line = System.Console.ReadLine()) != null)
        {
            if (!Host.Run(line) || UnityHost.QuitRequested) break;
        }
    }
}
