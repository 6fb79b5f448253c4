/*
 * Counts down a revive wait for the guild online mode. Start loads the wait in seconds from the
 * PvpReviveWaitTime config. Update subtracts frame time and pushes the remaining whole seconds and
 * a fill ratio to the GuildOnlineRecover view. When the count crosses zero, Update fires the
 * TimeUp event, whose handler sends the revive request. RegisterEvents must have run for that
 * event to reach the handler.
 */
using UnityEngine;

namespace Seed
{
    class GuildOnlineRecoverFrame : GUIFrame
    {
        public static GuildOnlineRecoverFrame Instance = null;
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("GuildOnlineRecoverFrame_TimeUp", GuildOnlineRecoverFrame_TimeUp);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("GuildOnlineRecoverFrame_TimeUp");
        }

        public override void Start()
        {
            base.Start();
            // Both fields start equal so the bar starts full; int.Parse throws if the config is
            // not an integer. With a value of 10 the bar reads 0.5 once 5 seconds remain.
            countdown = countdown_max = int.Parse(SysDef.GetConfig("PvpReviveWaitTime"));
        }

        public override void Update()
        {
            base.Update();

            // Once countdown drops to zero or below it is never decreased again, so TimeUp is sent
            // one time per Start.
            if (countdown > 0)
            {
                countdown -= Time.deltaTime;

                if (countdown <= 0)
                {
                    App.game.guiMgr.sendEvnet("GuildOnlineRecoverFrame_TimeUp", string.Empty);
                }
                else
                {
                    GuildOnlineRecover.Instance.Label_Countdown.text = CommonTools.FormatTime((int)countdown);
                    GuildOnlineRecover.Instance.Sprite_Countdown.fillAmount = countdown / countdown_max;
                }
            }
        }
        /// <summary>
        /// Reached through the GUI manager's event, not called directly by Update.
        /// </summary>
        void GuildOnlineRecoverFrame_TimeUp(string msg)
        {
            MsgPlayer.SendPlayerRevive();
        }
        float countdown = 0;
        float countdown_max = 0;
    }
}
