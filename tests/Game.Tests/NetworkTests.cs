using System;
using System.IO;
using System.Text;
using System.Threading;
using proto.cmd;
using Seed;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The game's connection to the game server stand-in: requests arrive with their fields,
    /// replies reach their handlers on Dispatch, unknown replies are dropped, log uploads are saved.
    /// </summary>
    public class NetworkTests
    {
        [Fact]
        public void SendReachesServerAndReplyReachesHandler()
        {
            profile.ProfileInfoResponse reply = new profile.ProfileInfoResponse() { role_id = 42, nickname = "Tester", level = 7 };
            // The start itself sends one profile request for the role.
            TestHost.StartAs(reply, "");
            Assert.True(ClientNet.NetClient.Instance.IsConnected);
            // Cleared first so the wait below can only pass on the new reply.
            MsgProfile.lastProfileInfo = null;

            MsgProfile.SendProfileInfo(42);
            // The count of 2 is the start's request plus this one.
            Assert.True(TestHost.RunFramesUntil(() => TestHost.RequestCount(Cmd.Profile_ProfileInfo) == 2));

            profile.ProfileInfoRequest request = TestHost.Request<profile.ProfileInfoRequest>(Cmd.Profile_ProfileInfo);
            Assert.Equal(42, request.role_id);
            Assert.True(TestHost.RunFramesUntil(() => MsgProfile.lastProfileInfo != null));
            Assert.Equal("Tester", MsgProfile.lastProfileInfo.nickname);
            Assert.Equal(7, MsgProfile.lastProfileInfo.level);
        }

        [Fact]
        public void ServerClosingTheConnectionShowsTheDisconnectView()
        {
            TestHost.Start();
            Player.Program.RunFrames(1);

            // The server side closes the connection. The client notices it only while frames run.
            TestHost.StopServer();

            Assert.True(TestHost.RunFramesUntil(() => Disconnect.instance != null));
            Assert.False(ClientNet.NetClient.Instance.IsConnected);
        }

        [Fact]
        public void ReplyForUnknownCommandIsDropped()
        {
            // The canned reply answers the attribute request with command 9999, which has no
            // handler.
            TestHost.Start("", (int)Cmd.Profile_Attribute + " 9999 CAE=");
            Player.Program.RunFrames(1);
            MsgProfile.lastAttribute = null;

            MsgProfile.SendAttribute();

            Assert.True(TestHost.RunFramesUntil(() => TestHost.Logged.Exists(l => l.Contains("no handler for command 9999"))));
            // The dropped reply never reaches the attribute handler, so the cleared field stays
            // null.
            Assert.Null(MsgProfile.lastAttribute);
        }

        [Fact]
        public void LogUploadIsSaved()
        {
            TestHost.Start();
            string log = "<log><entry type=\"Error\"><message>boom</message></entry></log>";
            // The form Main.PostLog posts.
            WWWForm form = new WWWForm();
            form.AddField("action", "level upload");
            form.AddField("file", "file");
            form.AddBinaryData("file", Encoding.UTF8.GetBytes(log), "log.xml", "text/xml");
            WWW w = new WWW("http://127.0.0.1:" + TestHost.ServerPort + "/game/Upload", form);
            // WWW completes asynchronously. Polling for at most ten seconds keeps a hung upload
            // from blocking the test run.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!w.isDone && DateTime.Now < end)
                Thread.Sleep(10);
            Assert.True(w.isDone);
            Assert.Null(w.error);
            Assert.Equal(log, File.ReadAllText(Path.Combine(TestHost.UploadFolder, "log.xml")));
        }
    }
}
