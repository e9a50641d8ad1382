using System;

/// <summary>
/// The start: builds the scene, then reads a player's commands from standard input, one a line,
/// until the input ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host host = new Host(Console.Out);
        host.Start();
        string line;
        while (!host.quit && (line = Console.ReadLine()) != null)
        {
            host.Execute(line);
        }
    }
}
