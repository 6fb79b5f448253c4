using System;
using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// The game's clock (App.game.timeMgr): the current time, comparisons with times of today
    /// given as hour and minute, a trigger every second, triggers at a time of today, and the
    /// time spent paused, handed to listeners when the game resumes. App.Update drives the
    /// triggers and App.Pause the paused time.
    /// </summary>
    public class TimeMgr
    {
        private class AutoTimeTrigger
        {
            public DateTime time;
            public Action<string> callBack;
            public string message;
        }

        private List<Action> timeTriggers = new List<Action>();
        private List<AutoTimeTrigger> autoTimeTriggers = new List<AutoTimeTrigger>();
        private List<Action<TimeSpan>> timePausedEvents = new List<Action<TimeSpan>>();

        // The second the per-second triggers last fired for.
        private DateTime lastSecond = DateTime.Now;
        private bool paused = false;
        private DateTime pausedTime;

        /// <summary>
        /// The current time.
        /// </summary>
        public DateTime DtResult
        {
            get { return DateTime.Now; }
        }

        /// <summary>
        /// Seconds as a float, e.g. 1 min 30.5 s gives 90.5.
        /// </summary>
        public static float TransTimeSpanToSeconds(TimeSpan timeSpan)
        {
            return (float)timeSpan.TotalSeconds;
        }

        /// <summary>
        /// A Unix time stamp (seconds since 1970-01-01 UTC) as local time.
        /// </summary>
        public static DateTime FormatStamp(int stamp)
        {
            DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return start.AddSeconds(stamp).ToLocalTime();
        }

        /// <summary>
        /// Whole seconds as minutes and seconds, two digits each, e.g. 125 and ":" give "02:05".
        /// Minutes are not wrapped at 60; a negative time gives "00:00".
        /// </summary>
        public static string ConvertSecondsToMSFormat(float seconds, string separator)
        {
            int total = (int)seconds;
            if (total < 0)
            {
                total = 0;
            }
            return (total / 60).ToString("00") + separator + (total % 60).ToString("00");
        }

        /// <summary>
        /// Seconds from now to hour:minute of today; negative once that time has passed.
        /// </summary>
        public float CountSecondsToIt(int hour, int minute)
        {
            return TransTimeSpanToSeconds(TodayAt(hour, minute) - DtResult);
        }

        public bool NowEarlierThanIt(DateTime time)
        {
            return DtResult < time;
        }

        /// <summary>
        /// Whether now is before hour:minute of today, e.g. ("20", "30") for 20:30.
        /// </summary>
        public bool NowEarlierThanIt(string hour, string minute)
        {
            return NowEarlierThanIt(TodayAt(int.Parse(hour), int.Parse(minute)));
        }

        /// <summary>
        /// Whether now is after hour:minute of today.
        /// </summary>
        public bool NowLaterThanIt(string hour, string minute)
        {
            return DtResult > TodayAt(int.Parse(hour), int.Parse(minute));
        }

        /// <summary>
        /// Calls callBack once per second of play; a callback is held once.
        /// </summary>
        public void RegisterTimeTrigger(Action callBack)
        {
            if (timeTriggers.Contains(callBack))
            {
                Debuger.Log("system has contained TimeTrigger");
                return;
            }
            timeTriggers.Add(callBack);
        }

        public void UnRegisterTimeTrigger(Action callBack)
        {
            timeTriggers.Remove(callBack);
        }

        /// <summary>
        /// Calls callBack with message once, at hour:minute of today; a time already passed fires
        /// at the next update. A callback waits for one time: registering it again moves it.
        /// </summary>
        public void RegisterAutoTimeTrigger(int hour, int minute, Action<string> callBack, string message)
        {
            UnRegisterAutoTimeTrigger(callBack);
            AutoTimeTrigger trigger = new AutoTimeTrigger();
            trigger.time = TodayAt(hour, minute);
            trigger.callBack = callBack;
            trigger.message = message;
            autoTimeTriggers.Add(trigger);
        }

        public void UnRegisterAutoTimeTrigger(Action<string> callBack)
        {
            autoTimeTriggers.RemoveAll(trigger => trigger.callBack == callBack);
        }

        /// <summary>
        /// Calls callBack with the time spent paused each time the game resumes; a callback is
        /// held once.
        /// </summary>
        public void RegisterTimePausedEvent(Action<TimeSpan> callBack)
        {
            if (timePausedEvents.Contains(callBack))
            {
                Debuger.Log("system has contained TimePausedEvent");
                return;
            }
            timePausedEvents.Add(callBack);
        }

        public void UnRegisterTimePausedEvent(Action<TimeSpan> callBack)
        {
            timePausedEvents.Remove(callBack);
        }

        /// <summary>
        /// Once a frame: fires the per-second triggers when a second has passed (one second a
        /// frame, the fraction carried over) and the time triggers that are due.
        /// </summary>
        public void Update()
        {
            DateTime now = DtResult;
            if ((now - lastSecond).TotalSeconds >= 1)
            {
                lastSecond = lastSecond.AddSeconds(1);
                foreach (Action callBack in timeTriggers.ToArray())
                {
                    callBack();
                }
            }

            List<AutoTimeTrigger> due = autoTimeTriggers.FindAll(trigger => trigger.time <= now);
            foreach (AutoTimeTrigger trigger in due)
            {
                // Removed before the call, so the callback can register its next time.
                autoTimeTriggers.Remove(trigger);
                trigger.callBack(trigger.message);
            }
        }

        /// <summary>
        /// The game pauses (true) or resumes (false). On resume the paused listeners get the time
        /// spent paused; the per-second triggers go on from where they stopped.
        /// </summary>
        public void Pause(bool flag)
        {
            if (flag)
            {
                if (!paused)
                {
                    paused = true;
                    pausedTime = DtResult;
                }
                return;
            }
            if (!paused)
            {
                return;
            }
            paused = false;
            TimeSpan span = DtResult - pausedTime;
            lastSecond = lastSecond.Add(span);
            foreach (Action<TimeSpan> callBack in timePausedEvents.ToArray())
            {
                callBack(span);
            }
        }

        private DateTime TodayAt(int hour, int minute)
        {
            return DtResult.Date.AddHours(hour).AddMinutes(minute);
        }
    }
}
