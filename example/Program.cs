using System;

// Starts the game at scene1 and reads one command a line from standard input.
public static class Program
{
    public static void Main()
    {
        Host host = new Host();
        string line;
        while ((line = Console.ReadLine()) != null && host.Run(line)) { }
    }
}
