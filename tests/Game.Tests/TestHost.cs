using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;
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
            MakeDatabase("INSERT INTO s_config_info (id, name, type, number) VALUES (1, 'fte_task_arrow', 'int', '10');");
            Logged.Clear();
            Application.logMessageReceived -= Record;
            Application.logMessageReceived += Record;
            Player.Program.Boot();
        }

        /// <summary>
        /// The content the main city reads at its start, in a database made anew from the schema.
        /// </summary>
        static void MakeDatabase(string rows)
        {
            File.Delete("static.db");
            using (SqliteConnection db = new SqliteConnection("URI=file:static.db"))
            {
                db.Open();
                using (SqliteCommand command = new SqliteCommand(File.ReadAllText("Resources/static.sql") + rows, db))
                    command.ExecuteNonQuery();
            }
        }

        static void Record(string condition, string stackTrace, LogType type)
        {
            Logged.Add(type + ": " + condition);
        }
    }
}
