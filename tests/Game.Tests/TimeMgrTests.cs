/*
 * Checks TimeMgr as the running game holds it. Each test builds the App, then either calls the
 * clock's queries directly or registers a callback and drives it with App.Instance.Update or
 * App.Instance.Pause. Triggers follow wall-clock time, so the tests sleep past whole seconds and
 * compare within tolerances rather than exact values. The App collection keeps these tests from
 * running alongside other tests that share the static App.
 */
using System;
using System.Threading;
using Seed;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The clock's rules, through App.game.timeMgr as the game uses it: App.Update drives the
    /// triggers and App.Pause(false) hands the paused time to its listeners.
    /// </summary>
    [Collection("App")]
    public class TimeMgrTests
    {
        private readonly TimeMgr timeMgr;

        public TimeMgrTests()
        {
            // xUnit makes a new instance for every test, so the App is created again before each
            // one, and timeMgr is read only after it exists.
            App.Create();
            timeMgr = App.game.timeMgr;
        }

        [Fact]
        public void DtResultIsNow()
        {
            // Allows one second either way, because the two DateTime.Now reads are not taken at
            // the same instant.
            Assert.True(Math.Abs((timeMgr.DtResult - DateTime.Now).TotalSeconds) < 1);
        }

        [Fact]
        public void CountSecondsToItCountsToThatTimeOfToday()
        {
            DateTime target = DateTime.Today.AddHours(13).AddMinutes(45);
            // Taken just before the call, so the one-second band covers the gap between them.
            // After 13:45 the expected value is negative: at 14:00 it is -900.
            float expected = (float)(target - DateTime.Now).TotalSeconds;
            Assert.InRange(timeMgr.CountSecondsToIt(13, 45), expected - 1, expected + 1);
        }

        [Fact]
        public void NowEarlierThanItComparesWithADate()
        {
            Assert.True(timeMgr.NowEarlierThanIt(DateTime.Now.AddMinutes(5)));
            Assert.False(timeMgr.NowEarlierThanIt(DateTime.Now.AddMinutes(-5)));
        }

        [Fact]
        public void NowEarlierAndLaterThanItTakeHourAndMinuteOfToday()
        {
            // Midnight of today has passed at any moment after 00:00:00, so now is later than it.
            Assert.True(timeMgr.NowLaterThanIt("00", "00"));
            Assert.False(timeMgr.NowEarlierThanIt("00", "00"));
            // Tomorrow 00:00 is hour 24 of today.
            Assert.True(timeMgr.NowEarlierThanIt("24", "00"));
            Assert.False(timeMgr.NowLaterThanIt("24", "00"));
        }

        [Fact]
        public void TimeTriggerFiresOnceASecond()
        {
            int calls = 0;
            Action trigger = () => calls++;
            timeMgr.RegisterTimeTrigger(trigger);
            // The trigger was registered under a second ago, so this first update must not fire
            // it.
            App.Instance.Update();
            Assert.Equal(0, calls);

            Thread.Sleep(1100);
            App.Instance.Update();
            // The second update falls in the same second as the first, so the count stays at one.
            App.Instance.Update();
            Assert.Equal(1, calls);

            timeMgr.UnRegisterTimeTrigger(trigger);
            // Another full second passes, so the trigger would be due if it were still registered.
            Thread.Sleep(1100);
            App.Instance.Update();
            Assert.Equal(1, calls);
        }

        [Fact]
        public void AutoTimeTriggerFiresOnceAtItsTimeWithItsMessage()
        {
            string got = null;
            int calls = 0;
            Action<string> trigger = message => { got = message; calls++; };

            // Tomorrow is not reached today.
            timeMgr.RegisterAutoTimeTrigger(24, 0, trigger, "later");
            App.Instance.Update();
            Assert.Equal(0, calls);

            // Registering again moves it to this minute, which has come.
            DateTime now = DateTime.Now;
            timeMgr.RegisterAutoTimeTrigger(now.Hour, now.Minute, trigger, "now");
            App.Instance.Update();
            App.Instance.Update();
            Assert.Equal(1, calls);
            Assert.Equal("now", got);
        }

        [Fact]
        public void UnRegisteredAutoTimeTriggerDoesNotFire()
        {
            int calls = 0;
            Action<string> trigger = message => calls++;
            // 00:00 of today has already come, so without the unregister the next update would
            // fire it.
            timeMgr.RegisterAutoTimeTrigger(0, 0, trigger, string.Empty);
            timeMgr.UnRegisterAutoTimeTrigger(trigger);
            App.Instance.Update();
            Assert.Equal(0, calls);
        }

        [Fact]
        public void PausedTimeGoesToListenersOnResume()
        {
            TimeSpan paused = TimeSpan.Zero;
            int calls = 0;
            Action<TimeSpan> listener = span => { paused = span; calls++; };
            timeMgr.RegisterTimePausedEvent(listener);

            App.Instance.Pause(true);
            Thread.Sleep(300);
            Assert.Equal(0, calls);
            App.Instance.Pause(false);
            Assert.Equal(1, calls);
            // The lower bound sits just under the 300 ms sleep to allow for timer rounding; the
            // upper bound only catches a wildly wrong span.
            Assert.InRange(paused.TotalSeconds, 0.29, 5);

            timeMgr.UnRegisterTimePausedEvent(listener);
            App.Instance.Pause(true);
            App.Instance.Pause(false);
            Assert.Equal(1, calls);
        }

        [Fact]
        public void StaticHelpersConvertTimes()
        {
            Assert.Equal(90.5f, TimeMgr.TransTimeSpanToSeconds(TimeSpan.FromSeconds(90.5)));
            // 125 seconds is 2 minutes 5 seconds, and each part is padded to two digits.
            Assert.Equal("02:05", TimeMgr.ConvertSecondsToMSFormat(125, ":"));
            // 1577836800 is the Unix-seconds value of the expected UTC midnight; FormatStamp must
            // return that moment in local time.
            Assert.Equal(new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc).ToLocalTime(), TimeMgr.FormatStamp(1577836800));
        }
    }
}
