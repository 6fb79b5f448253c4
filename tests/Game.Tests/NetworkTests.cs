using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using ProtoBuf;
using proto.cmd;
using Seed;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The game's connection to the game server stand-in: requests arrive with their fields,
    /// replies reach their handlers on Dispatch, unknown replies are dropped, log uploads are saved.
    /// App, the settings and the working folder are process-wide, hence the "App" collection.
    /// </summary>
    [Collection("App")]
    public class NetworkTests : IDisposable
    {
        private readonly string dataFolder;
        private readonly string oldFolder;
        private readonly StringWriter serverLog = new StringWriter();
        private readonly TextWriter serverLogSync;
        private GameServer.Server server;

        public NetworkTests()
        {
            serverLogSync = TextWriter.Synchronized(serverLog);
            dataFolder = Path.Combine(Path.GetTempPath(), "net-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dataFolder, "Resources"));
            oldFolder = Directory.GetCurrentDirectory();
        }

        public void Dispose()
        {
            if (App.Instance != null)
                App.Instance.Shutdown();
            Directory.SetCurrentDirectory(oldFolder);
            ForgetSettings();
            if (server != null)
                server.Stop();
            Directory.Delete(dataFolder, true);
        }

        private void StartServer(params string[] replyLines)
        {
            string replyFile = Path.Combine(dataFolder, "replies.txt");
            File.WriteAllLines(replyFile, replyLines);
            server = new GameServer.Server(GameServer.ReplyFile.Load(replyFile), Path.Combine(dataFolder, "uploads"), serverLogSync);
            server.Start(0);
        }

        /// <summary>
        /// Starts the game as Main does, with a settings file that points at the stand-in.
        /// </summary>
        private void StartApp()
        {
            File.WriteAllText(Path.Combine(dataFolder, "Resources", "settings.txt"),
                "GAME_SERVER_IP=127.0.0.1\nGAME_SERVER_IP_PORT=" + server.Port + "\n");
            Directory.SetCurrentDirectory(dataFolder);
            ForgetSettings();
            UnityEngine.Engine.Quit();
            Player.Program.Boot();
            Player.Program.RunFrames(1);
            Assert.True(ClientNet.NetClient.Instance.IsConnected);
        }

        /// <summary>
        /// SysDef reads its settings file once; this makes it read the file of the current data
        /// folder again.
        /// </summary>
        private static void ForgetSettings()
        {
            typeof(SysDef).GetField("settings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        private static string Base64<T>(T message)
        {
            MemoryStream ms = new MemoryStream();
            Serializer.Serialize(ms, message);
            return Convert.ToBase64String(ms.ToArray());
        }

        /// <summary>
        /// Runs game frames until the condition holds (or 5 s pass).
        /// </summary>
        private static bool RunFramesUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (DateTime.Now < end)
            {
                Player.Program.RunFrames(1);
                if (condition())
                    return true;
                Thread.Sleep(10);
            }
            return false;
        }

        private string RequestLogged(Cmd cmd)
        {
            string prefix = "request " + (int)cmd + " ";
            DateTime end = DateTime.Now.AddSeconds(5);
            while (DateTime.Now < end)
            {
                string text;
                lock (serverLogSync)
                    text = serverLog.ToString();
                foreach (string line in text.Split('\n'))
                {
                    if (line.StartsWith(prefix))
                        return line.Substring(prefix.Length).Trim();
                }
                Thread.Sleep(10);
            }
            return null;
        }

        [Fact]
        public void SendReachesServerAndReplyReachesHandler()
        {
            profile.ProfileInfoResponse reply = new profile.ProfileInfoResponse() { role_id = 42, nickname = "Tester", level = 7 };
            StartServer((int)Cmd.Profile_ProfileInfo + " " + (int)Cmd.Profile_ProfileInfoReply + " " + Base64(reply));
            StartApp();
            MsgProfile.lastProfileInfo = null;

            MsgProfile.SendProfileInfo(42);

            string body = RequestLogged(Cmd.Profile_ProfileInfo);
            Assert.NotNull(body);
            profile.ProfileInfoRequest request = Serializer.Deserialize<profile.ProfileInfoRequest>(new MemoryStream(Convert.FromBase64String(body)));
            Assert.Equal(42, request.role_id);
            Assert.True(RunFramesUntil(() => MsgProfile.lastProfileInfo != null));
            Assert.Equal("Tester", MsgProfile.lastProfileInfo.nickname);
            Assert.Equal(7, MsgProfile.lastProfileInfo.level);
        }

        [Fact]
        public void ReplyForUnknownCommandIsDropped()
        {
            StartServer((int)Cmd.Profile_Attribute + " 9999 CAE=");
            StartApp();
            MsgProfile.lastAttribute = null;
            StringBuilder logged = new StringBuilder();
            Application.LogCallback onLog = (text, stack, type) => { lock (logged) logged.AppendLine(text); };
            Application.logMessageReceived += onLog;
            try
            {
                MsgProfile.SendAttribute();

                Assert.True(RunFramesUntil(() => { lock (logged) return logged.ToString().Contains("no handler for command 9999"); }));
                Assert.Null(MsgProfile.lastAttribute);
            }
            finally
            {
                Application.logMessageReceived -= onLog;
            }
        }

        [Fact]
        public void LogUploadIsSaved()
        {
            StartServer();
            string log = "<log><entry type=\"Error\"><message>boom</message></entry></log>";
            // The form Main.PostLog posts.
            WWWForm form = new WWWForm();
            form.AddField("action", "level upload");
            form.AddField("file", "file");
            form.AddBinaryData("file", Encoding.UTF8.GetBytes(log), "log.xml", "text/xml");
            WWW w = new WWW("http://127.0.0.1:" + server.Port + "/game/Upload", form);
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!w.isDone && DateTime.Now < end)
                Thread.Sleep(10);
            Assert.True(w.isDone);
            Assert.Null(w.error);
            Assert.Equal(log, File.ReadAllText(Path.Combine(dataFolder, "uploads", "log.xml")));
        }
    }
}
