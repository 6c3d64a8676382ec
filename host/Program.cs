using System;
using UnityEngine;

// Does Unity's part: boots the game, then runs one command a line from standard input.
public static class Program
{
    public static void Main()
    {
        EngineLoop.Echo = true;
        Game.Boot();
        string line;
        while (!EngineLoop.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                Game.Command(line);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        EngineLoop.Quit();
    }
}
