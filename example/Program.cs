using System;
using EngineHost;

namespace PizzaHost
{
    /// <summary>dotnet run --project example [--prefs FILE]: plays the game, one command a line on standard input.</summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            string prefs = null;
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == "--prefs") prefs = args[i + 1];
            Game.Start(prefs);
            string line;
            while ((line = Console.ReadLine()) != null)
                if (!Commands.Run(line)) break;
            if (prefs != null) Engine.SavePrefs(prefs);
        }
    }
}
