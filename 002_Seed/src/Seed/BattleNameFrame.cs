/*
 * Shows a battle countdown. Other code sets BattleTime. Update lowers it each frame, clamps it at
 * zero and writes the formatted whole seconds to the BattleName label. It stops updating once the
 * time reaches zero. A time-pause event subtracts the length of the pause, so time spent paused
 * also counts against the timer.
 */
using System;
using UnityEngine;

namespace Seed
{
    class BattleNameFrame : GUIFrame
    {
        public float BattleTime;
        public static int NowFloor;

        public static BattleNameFrame Instance = null;
        public static void Register(bool isopen = false)
        {
            App.game.guiMgr.RegisterFrame<BattleNameFrame>("BattleName");
            App.game.guiMgr.ShowFrame("BattleName");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("BattleName", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.timeMgr.RegisterTimePausedEvent(TimePausedEvent);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.timeMgr.UnRegisterTimePausedEvent(TimePausedEvent);
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
            // For example, 5.3 seconds is shown as 5. When BattleTime reaches zero the label shows
            // 0 and is then no longer updated.
            if (BattleTime > 0)
            {
                BattleTime -= Time.deltaTime;
                if (BattleTime <= 0)
                {
                    BattleTime = 0;
                }
                BattleName.Instance.Value.text = CommonTools.FormatTime((int)BattleTime);
            }
        }

        /// <summary>
        /// Subtracts the pause length in seconds and clamps the result at zero. For example, 20
        /// left after a 30-second pause becomes 0.
        /// </summary>
        private void TimePausedEvent(TimeSpan pausedTime)
        {
            float time = BattleTime;
            time -= TimeMgr.TransTimeSpanToSeconds(pausedTime);
            if (time < 0)
            {
                time = 0;
            }
            BattleTime = time;
        }
    }
}
