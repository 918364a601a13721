using UnityEngine;
using Xunit;

// The engine stand-in keeps global state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example as a new player would, with the commands on standard input, and reads what
/// it prints.
/// </summary>
public abstract class Game
{
    protected Game()
    {
        PlayerPrefs.DeleteAll();
        mainmenu.isBackToMainMenu = false;
    }

    protected static string[] Run(string commands, params string[] args)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader(commands));
        Program.Main(args);
        return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>The printed screens: the opening one, then one a command.</summary>
    protected static string[] Screens(string[] lines) => lines.Where(l => l.Contains(": Main Camera")).ToArray();

    protected static bool Shows(string screen, string item) => screen.Split(": ", 2)[1].Split(", ").Contains(item);
}
