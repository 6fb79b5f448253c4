/*
 * Handles the confirm action of the guild online reward window. While the GuildOnlineReward view
 * is at step 0, a confirm calls its Play. At any other step it asks the server to leave the guild
 * battle.
 */
using UnityEngine;

namespace Seed
{
    class GuildOnlineRewardFrame : GUIFrame
    {
        public static GuildOnlineRewardFrame Instance = null;
        /// <summary>
        /// Instance is set here and cleared in UnRegisteEvents, so other code can reach the frame
        /// only while its events are registered.
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("GuildOnlineReward_Sure", GuildOnlineReward_Sure);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("GuildOnlineReward_Sure");
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }
        void GuildOnlineReward_Sure(string msg)
        {
            if (GuildOnlineReward.Instance.Step == 0)
            {
                GuildOnlineReward.Instance.Play();
            }
            else
            {
                MsgGuildBattle.SendBattleLeave();
            }
        }
    }
}
