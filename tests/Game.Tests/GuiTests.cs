/*
 * One test shows the registered AwardTip frame, clicks its close button and, a frame later, finds
 * the frame instance, its registration and its object gone.
 */
using Seed;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class GuiTests
    {
        [Fact]
        public void ShownFrameGetsItsButtonsEventsUntilClosed()
        {
            TestHost.Start();
            AwardTipFrame.Register();
            App.game.guiMgr.ShowFrame("AwardTip");
            Player.Program.RunFrames(1);
            Assert.NotNull(AwardTipFrame.Instance);
            GameObject close = GameObject.Find("AwardTip/AwardTip_Close");

            Player.Program.Click(close, null);
            Player.Program.RunFrames(1);

            Assert.Null(AwardTipFrame.Instance);
            Assert.Null(App.game.guiMgr.getFrame("AwardTip"));
            Assert.Null(GameObject.Find("AwardTip"));
            // With the frame closed, its close event reaches no handler, and only a log line
            // results.
            App.game.guiMgr.sendEvnet("AwardTip_Close", null);
            Assert.Contains("Log: no handler for event AwardTip_Close", TestHost.Logged);
        }
    }
}
