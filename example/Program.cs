using System;

/// <summary>
/// Starts a new game and reads commands, one a line; the screen is printed after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        var host = new Host();
        Console.WriteLine(Host.Help);
        Console.Write(host.Screen());
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (!host.Command(line)) Console.WriteLine("Commands:\n" + Host.Help);
            Console.Write(host.Screen());
            if (host.AfterPrint()) Console.Write(host.Screen());
        }
    }
}
