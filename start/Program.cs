using System;

/// <summary>
/// Starts the game on the scene named by the first argument ("menu" or "race") and reads typed
/// commands, one a line, until "quit" or the end of input.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Host.Launch(args.Length > 0 ? args[0] : "menu");
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.Write(Host.Do(line));
        }
    }
}
