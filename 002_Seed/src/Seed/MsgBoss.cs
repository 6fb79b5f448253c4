using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of the world boss.
    /// </summary>
    public class MsgBoss
    {
        /// <summary>
        /// Registers the handlers of this module's replies with ClientNet; called once from
        /// NetMsg.RegisterAll at the start.
        /// </summary>
        public static void Register()
        {
            NetClient.Instance.Register(Cmd.Boss_WorldBossMapEnterReply, OnWorldBossMapEnterReply);
            NetClient.Instance.Register(Cmd.Boss_WorldBossResultReply, OnWorldBossResultReply);
        }

        /// <summary>
        /// Leaves the world boss map.
        /// </summary>
        public static void SendWorldBossExit()
        {
            NetClient.Instance.Send(Cmd.Boss_WorldBossExit, new core.Empty());
        }

        /// <summary>
        /// Enters the world boss map.
        /// </summary>
        public static void SendWorldBossMapEnter()
        {
            NetClient.Instance.Send(Cmd.Boss_WorldBossMapEnter, new core.Empty());
        }

        /// <summary>
        /// Enters the boss map's scene (s_scene_list) with the player's panels: health, damage
        /// and the auto-revive choice the server keeps; level and experience as the profile
        /// last told them.
        /// </summary>
        private static void OnWorldBossMapEnterReply(byte[] body)
        {
            proto.boss.WorldBossMapEnterResponse msg = NetClient.Parse<proto.boss.WorldBossMapEnterResponse>(body);
            s_scene_list.s_scene_list_data scene = s_scene_list.GetDataById(msg.scene_id);
            if (scene == null)
            {
                return;
            }
            App.game.sceneMgr.enterScene(new BossSceneState(scene.scene, App.game.sceneMgr));
            BattlePlayerInfoFrame.Register();
            App.game.guiMgr.ShowFrame("BattlePlayerInfo", false);
            BattlePlayerInfoFrame.Instance.SetAutoReviveCheckbox(msg.auto_revive);

            App.game.guiMgr.RegisterFrame<PlayerInfoFrame>("PlayerInfo");
            App.game.guiMgr.ShowFrame("PlayerInfo", false);
            PlayerInfoFrame.Instance.setIcon();
            profile.ProfileInfoResponse profile = MsgProfile.lastProfileInfo;
            if (profile != null)
            {
                PlayerInfoFrame.Instance.setLevel(profile.level);
                PlayerInfoFrame.Instance.setExp(profile.expmax > 0 ? profile.exp * 1.0f / profile.expmax : 0f);
            }
        }

        /// <summary>
        /// The boss is down or its time is over: the result shows the player's rank, damage and
        /// rewards (four at most); the battle panel shows the damage too.
        /// </summary>
        private static void OnWorldBossResultReply(byte[] body)
        {
            proto.boss.WorldBossResultResponse msg = NetClient.Parse<proto.boss.WorldBossResultResponse>(body);
            if (App.game.localUserData.actorData != null)
            {
                App.game.localUserData.actorData.MyDamage = msg.damage;
            }
            BossBattleFrame.Register(true);
            BossBattleFrame.Instance.SetRank(msg.rank.ToString());
            BossBattleFrame.Instance.SetBossBattleDesc(App.game.multiLangMgr.GetText("boss_battle_desc", CommonTools.NumberFormat(msg.damage)));
            foreach (proto.boss.WorldBossResultResponse.Reward reward in msg.rewards)
            {
                int type = (int)reward.type;
                BossBattleFrame.Instance.AddItem(CommonTools.GetPackageResIconName(type, reward.item_id), App.game.multiLangMgr.GetText(reward.title),
                    CommonTools.GetPackageResName(type, reward.item_id), reward.num.ToString(), reward.type == lib.ItemType.ITEM ? reward.item_id : 0);
            }
        }
    }
}
