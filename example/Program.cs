// The start: `dotnet run --project example`, then type commands (click NAME, key Escape, wait SECONDS, screen, quit).
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        GameHost.Build(Environment.GetEnvironmentVariable("GAME_SERVER_ADDR") ?? "127.0.0.1");
        GameHost.Wait(1f);
        Console.Write(GameHost.Screen());
        string line;
        while (!Engine.IsQuit && (line = Console.ReadLine()) != null)
        {
            Console.Write(GameHost.Command(line));
        }
        if (!Engine.IsQuit) Application.Quit();
    }
}
