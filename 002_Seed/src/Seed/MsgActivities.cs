using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of activities: active codes, battle activities, sign-in.
    /// </summary>
    public class MsgActivities
    {
        /// <summary>
        /// Registers the handlers of this module's replies with ClientNet; called once from
        /// NetMsg.RegisterAll at the start.
        /// </summary>
        public static void Register()
        {
            NetClient.Instance.Register(Cmd.Activities_ActiveCodeReply, OnActiveCodeReply);
            NetClient.Instance.Register(Cmd.Activities_BattleActivitiesReply, OnBattleActivitiesReply);
        }

        /// <summary>
        /// Redeems an active (gift) code.
        /// </summary>
        public static void SendActiveCode(string code)
        {
            NetClient.Instance.Send(Cmd.Activities_ActiveCode, new proto.activities.ActiveCodeRequest() { code = code });
        }

        /// <summary>
        /// Asks for the battle activities; init is set on the main menu's first entry.
        /// </summary>
        public static void SendBattleActivities(bool init)
        {
            NetClient.Instance.Send(Cmd.Activities_BattleActivities, new proto.activities.BattleActivitiesRequest() { init = init });
        }

        /// <summary>
        /// Asks for the sign-in state.
        /// </summary>
        public static void SendFindSign()
        {
            NetClient.Instance.Send(Cmd.Activities_FindSign, new core.Empty());
        }

        /// <summary>
        /// The code was redeemed: its items go to the bag (which queues their gain notices) and
        /// the code popup closes.
        /// </summary>
        private static void OnActiveCodeReply(byte[] body)
        {
            proto.activities.ActiveCodeResponse msg = NetClient.Parse<proto.activities.ActiveCodeResponse>(body);
            for (int i = 0; i < msg.rewards.Count; i++)
            {
                BagMgr.Instance.AddItem(msg.rewards[i].item_id, msg.rewards[i].num);
            }
            if (ActiveCodeFrame.Instance != null)
            {
                App.game.guiMgr.sendEvnet("ActiveCode_Close", null);
            }
        }

        /// <summary>
        /// Opens the battle activity list with a row for each activity open, unless the list was
        /// asked for at the main menu's first entry.
        /// </summary>
        private static void OnBattleActivitiesReply(byte[] body)
        {
            proto.activities.BattleActivitiesResponse msg = NetClient.Parse<proto.activities.BattleActivitiesResponse>(body);
            if (msg.init)
            {
                return;
            }
            BattleActivityFrame.Register(true);
            foreach (int id in msg.ids)
            {
                s_battle_activities_info.s_battle_activities_info_data data = s_battle_activities_info.GetDataById(id);
                if (data != null)
                {
                    BattleActivity.Instance.AddItem(id, App.game.multiLangMgr.GetText(data.name), App.game.multiLangMgr.GetText(data.button));
                }
            }
        }
    }
}
