using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Mono.Data.Sqlite;
using ProtoBuf;
using proto.cmd;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Starts the program as the Player does, from the data folder 002_Seed, with a game server
    /// stand-in that answers from the reply lines a test gives, and records what the engine logs
    /// and what the server receives.
    /// </summary>
    public static class TestHost
    {
        public static readonly List<string> Logged = new List<string>();
        static readonly StringWriter serverLog = new StringWriter();
        static GameServer.Server server;

        /// <summary>
        /// Where the server stand-in keeps the log uploads of this start.
        /// </summary>
        public static string UploadFolder;

        public static int ServerPort
        {
            get { return server.Port; }
        }

        public static string RepoRoot
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "Game.sln")))
                    dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        /// <summary>
        /// Starts the game on a database made anew with the rows given (SQL) beside the content
        /// the main city reads, and a server stand-in answering with the reply lines given.
        /// </summary>
        public static void Start(string rows = "", params string[] replyLines)
        {
            Engine.Quit();
            if (server != null)
                server.Stop();
            ResetGameStatics();
            Directory.SetCurrentDirectory(Path.Combine(RepoRoot, "002_Seed"));
            MakeDatabase("INSERT INTO s_config_info (id, name, type, number) VALUES (1, 'fte_task_arrow', 'int', '10');" + rows);
            lock (serverLog)
                serverLog.GetStringBuilder().Clear();
            UploadFolder = Path.Combine(Path.GetTempPath(), "uploads-" + Guid.NewGuid().ToString("N"));
            server = new GameServer.Server(GameServer.ReplyFile.Parse(replyLines), UploadFolder, TextWriter.Synchronized(serverLog));
            server.Start(0);
            PointSettingsAtServer(server.Port);
            Logged.Clear();
            Application.logMessageReceived -= Record;
            Application.logMessageReceived += Record;
            Player.Program.Boot();
        }

        /// <summary>
        /// Starts the game as Start does, the server answering the start's request for the player's
        /// own data with that player, and waits until the game has it.
        /// </summary>
        public static void StartAs(profile.ProfileInfoResponse me, string rows, params string[] replyLines)
        {
            Start(rows, new[] { Reply(Cmd.Profile_ProfileInfo, Cmd.Profile_ProfileInfoReply, me) }.Concat(replyLines).ToArray());
            Assert.True(RunFramesUntil(() => Seed.App.game.localUserData.UserID == me.role_id));
        }

        /// <summary>
        /// From now on the server answers with these reply lines instead of the start's.
        /// </summary>
        public static void Answer(params string[] replyLines)
        {
            typeof(GameServer.Server).GetField("replies", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(server, GameServer.ReplyFile.Parse(replyLines));
        }

        /// <summary>
        /// A reply-file line: the server answers the request with this message.
        /// </summary>
        public static string Reply<T>(Cmd request, Cmd reply, T message)
        {
            MemoryStream ms = new MemoryStream();
            Serializer.Serialize(ms, message);
            return (int)request + " " + (int)reply + " " + Convert.ToBase64String(ms.ToArray());
        }

        /// <summary>
        /// The last request of that command the server received, running frames while waiting;
        /// null when none arrives.
        /// </summary>
        public static T Request<T>(Cmd cmd) where T : class
        {
            string prefix = "request " + (int)cmd + " ";
            string body = null;
            RunFramesUntil(() =>
            {
                string text;
                lock (serverLog)
                    text = serverLog.ToString();
                foreach (string line in text.Split('\n'))
                    if (line.StartsWith(prefix))
                        body = line.Substring(prefix.Length).Trim();
                return body != null;
            });
            return body == null ? null : Serializer.Deserialize<T>(new MemoryStream(Convert.FromBase64String(body)));
        }

        public static void StopServer()
        {
            server.Stop();
        }

        /// <summary>
        /// How many requests of that command the server has received.
        /// </summary>
        public static int RequestCount(Cmd cmd)
        {
            lock (serverLog)
                return serverLog.ToString().Split('\n').Count(line => line.StartsWith("request " + (int)cmd + " "));
        }

        /// <summary>
        /// Runs game frames until the condition holds, for 3 s at most.
        /// </summary>
        public static bool RunFramesUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(3);
            while (DateTime.Now < end)
            {
                Player.Program.RunFrames(1);
                if (condition())
                    return true;
                Thread.Sleep(5);
            }
            return false;
        }

        /// <summary>
        /// The program starts once a process: each start here gets the game's static state as a new
        /// process has it (every static field cleared, then the static initializers run again).
        /// </summary>
        static void ResetGameStatics()
        {
            Type[] types = typeof(Seed.App).Assembly.GetTypes();
            foreach (Type type in types)
            {
                if (type.ContainsGenericParameters)
                    continue;
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!field.IsLiteral)
                        field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            }
            foreach (Type type in types)
                if (!type.ContainsGenericParameters && type.TypeInitializer != null)
                    type.TypeInitializer.Invoke(null, null);
        }

        static void PointSettingsAtServer(int port)
        {
            FieldInfo field = typeof(SysDef).GetField("settings", BindingFlags.NonPublic | BindingFlags.Static);
            field.SetValue(null, null);
            SysDef.GetSetting("GAME_SERVER_IP");
            ((Dictionary<string, string>)field.GetValue(null))["GAME_SERVER_IP_PORT"] = port.ToString();
        }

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
