using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Launches the game as a player would, on a new data folder, and drives it by typed commands.
/// </summary>
public static class Play
{
    public static void Fresh(string scene, string memoryMB = null, bool ads = true)
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")));
        Environment.SetEnvironmentVariable("GAME_MEMORY_MB", memoryMB);
        Environment.SetEnvironmentVariable("GAME_ADS", ads ? null : "0");
        Host.Launch(scene);
    }

    /// <summary>Runs the commands, one a line, as typed at the prompt.</summary>
    public static string Type(params string[] commands)
    {
        return string.Concat(commands.Select(Host.Do));
    }

    public static bool Logged(string text)
    {
        return Engine.Log.Any(line => line.Contains(text));
    }
}
