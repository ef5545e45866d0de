// Test helpers: the host run as a program on typed commands, or the game booted once in this
// process (the game's data tables load once a process, as in the game).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public static class Session
    {
        /// <summary>A fresh PlayerPrefs file, optionally holding the given JSON.</summary>
        public static string Prefs(string json = null)
        {
            string path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
            if (json != null) File.WriteAllText(path, json);
            return path;
        }

        /// <summary>Runs the host program with the typed commands and returns what it printed.</summary>
        public static string Host(string prefs, string server, params string[] commands)
        {
            string args = "\"" + typeof(Host.Program).Assembly.Location + "\" --prefs \"" + prefs + "\"" + (server == null ? "" : " --server " + server);
            var info = new ProcessStartInfo("dotnet", args) { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
            using (Process p = Process.Start(info))
            {
                p.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
                p.StandardInput.Close();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        static bool booted;

        /// <summary>Starts the game in this process once, then gives each test fresh PlayerPrefs, no lost battle
        /// and a server that has kept nothing.</summary>
        public static void Boot(string prefsJson = null)
        {
            PlayerPrefs.Path = Prefs(prefsJson);
            PlayerPrefs.Reload();
            Engine.QuitRequested = false;
            WinLabel.lose = false;
            global::Host.Game.Server?.Forget();
            if (!booted) { global::Host.Game.Start(null); Engine.Wait(1f); booted = true; }
        }

        public static void Scene(string name)
        {
            Application.LoadLevel(name);
            Engine.Frame();
        }

        /// <summary>Boots with the given prefs, loads the scene and lets it run settle seconds (Time.Step is one frame).</summary>
        public static void Open(string scene, string prefs = null, float settle = 0.1f)
        {
            Boot(prefs);
            Scene(scene);
            Engine.Wait(settle);
        }

        /// <summary>Prefs members that unlock the one spell, so that its card is the deck's card at the Aim.</summary>
        public static string Deck(string spell)
        {
            return string.Join(",", PossibleMagic.Magic.Select(s => "\"" + s + "Level\":" + (s == spell ? 1 : 0)));
        }

        public static GameObject Find(string path) { return global::Host.Game.Find(path); }
        public static T Get<T>(string path) { return Find(path).GetComponent<T>(); }
        public static string Label(string path) { return Get<UILabel>(path).text; }

        /// <summary>Carries out one typed command, which must not fail (a missing object, an exception, a typo).</summary>
        public static string Run(string command)
        {
            string result = global::Host.Game.Run(command);
            Assert.False(result.StartsWith("error:") || result.StartsWith("unknown command"), command + ": " + result);
            return result;
        }
    }
}
