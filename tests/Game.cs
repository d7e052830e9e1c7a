using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game as a player does: the start in a process of its own, typed lines in,
/// printed lines out.</summary>
static class Game
{
    public const string Level = "final_level_plsdonttouch";

    /// <summary>A new working directory, so that PlayerPrefs start empty.</summary>
    public static string NewHome() => Directory.CreateTempSubdirectory("game").FullName;

    public static string Play(string args, params string[] lines) => PlayIn(NewHome(), args, lines);

    /// <summary>Plays in this working directory: a second call is a restart.</summary>
    public static string PlayIn(string home, string args, params string[] lines)
    {
        var start = new ProcessStartInfo("dotnet", $"\"{typeof(Program).Assembly.Location}\" {args}")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            WorkingDirectory = home,
        };
        using var game = Process.Start(start)!;
        game.StandardInput.Write(string.Join("\n", lines) + "\n");
        game.StandardInput.Close();
        var output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        return output;
    }

    public static int Count(string output, string text) => Regex.Matches(output, Regex.Escape(text)).Count;

    /// <summary>The Light intensities that the output's shows print, in order.</summary>
    public static string[] Intensities(string output) =>
        Regex.Matches(output, "Light: intensity=([0-9.]+)").Select(m => m.Groups[1].Value).ToArray();

    /// <summary>Walks right from the start (x 0) to the station at x.</summary>
    public static string WalkTo(int x) => $"D {x * 24}\nwait 0.1";
}
