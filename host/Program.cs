// The start: does the engine's part for the game. It starts the server stand-in, builds the
// scenes and reads the player's typed commands, one a line, from standard input.
using System;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string server = null;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--server") server = args[i + 1];
                if (args[i] == "--prefs") UnityEngine.PlayerPrefs.Path = args[i + 1];
                if (args[i] == "--screen")
                {
                    string[] size = args[i + 1].Split('x');
                    UnityEngine.Screen.width = int.Parse(size[0]);
                    UnityEngine.Screen.height = int.Parse(size[1]);
                }
            }
            Game.Start(server);
            Console.WriteLine("Started on " + Game.ServerUrl + ", scene " + UnityEngine.Application.loadedLevelName);
            string line;
            while (!Game.Quit && (line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length == 0) continue;
                Console.WriteLine(Game.Run(line.Trim()));
            }
            Game.Stop();
            return 0;
        }
    }
}
