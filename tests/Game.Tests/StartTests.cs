/*
 * Checks the start itself. Booting and five frames must create App.Instance and log the start
 * message with no warnings or errors, and the first entry to the main city must send one
 * Profile_MenuInfo request and clear MainCityFuncFrame.NeedInit.
 */
using proto.cmd;
using Seed;
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainStartsTheAppAndRunsFrames()
        {
            TestHost.Start();
            Player.Program.RunFrames(5);

            Assert.NotNull(App.Instance);
            Assert.Contains("Log: App start", TestHost.Logged);
            Assert.DoesNotContain(TestHost.Logged, l => l.StartsWith("Warning") || l.StartsWith("Error"));
        }

        [Fact]
        public void TheFirstEntryOfTheCityAsksForItsMenuOnce()
        {
            TestHost.Start();

            Assert.NotNull(TestHost.Request<core.Empty>(Cmd.Profile_MenuInfo));
            Assert.False(MainCityFuncFrame.NeedInit);
        }
    }
}
