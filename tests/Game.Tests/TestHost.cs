using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Starts the program as the Player does, from the data folder 002_Seed, and records what the
    /// engine logs.
    /// </summary>
    public static class TestHost
    {
        public static readonly List<string> Logged = new List<string>();

        public static string RepoRoot
        {
            get
            {
                string dir = System.AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "Game.sln")))
                    dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        public static void Start()
        {
            Engine.Quit();
            Directory.SetCurrentDirectory(Path.Combine(RepoRoot, "002_Seed"));
            Logged.Clear();
            Application.logMessageReceived -= Record;
            Application.logMessageReceived += Record;
            Player.Program.Boot();
        }

        static void Record(string condition, string stackTrace, LogType type)
        {
            Logged.Add(type + ": " + condition);
        }
    }
}
