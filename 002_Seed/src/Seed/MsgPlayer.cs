using System;
using ClientNet;
using proto.cmd;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The requests and replies of the player's moves in a scene.
    /// </summary>
    public class MsgPlayer
    {
        /// <summary>
        /// Registers the handlers of this module's replies with ClientNet; called once from
        /// NetMsg.RegisterAll at the start.
        /// </summary>
        public static void Register()
        {
            NetClient.Instance.Register(Cmd.Player_PlayerDeadReply, OnPlayerDeadReply);
            NetClient.Instance.Register(Cmd.Player_PlayerReviveReply, OnPlayerReviveReply);
        }

        /// <summary>
        /// A player or monster fell (sent by the server): its health is gone. On a pve map a
        /// monster's fall counts for the kill goal; the player's own fall in pvp shows the revive
        /// panel; in the guild battle the revive countdown is shown, and at its end the revive is
        /// asked for.
        /// </summary>
        static void OnPlayerDeadReply(byte[] body)
        {
            proto.player.PlayerDeadResponse msg = NetClient.Parse<proto.player.PlayerDeadResponse>(body);
            PlayerObject fallen = ObjectContainer.GetPlayerObject((int)msg.net_id);
            if (fallen != null)
            {
                fallen.actorData.HP = 0;
            }
            bool mine = msg.net_id == App.game.localUserData.UserID;
            if (App.game.sceneMgr.State is PveSceneState && !mine)
            {
                PveSceneState.monsterNumb++;
                return;
            }
            if (App.game.sceneMgr.State is PvpSceneState && mine)
            {
                App.game.guiMgr.RegisterFrame<PvPReviveFrame>("PvPRevive");
                App.game.guiMgr.ShowFrame("PvPRevive", false);
                return;
            }
            if (App.game.guiMgr.getFrame("GuildStatus") == null)
            {
                return;
            }
            App.game.guiMgr.RegisterFrame<GuildOnlineRecoverFrame>("GuildOnlineRecover");
            App.game.guiMgr.ShowFrame("GuildOnlineRecover", false);
        }

        /// <summary>
        /// The player is back: the revive countdown or panel is closed.
        /// </summary>
        static void OnPlayerReviveReply(byte[] body)
        {
            App.game.guiMgr.UnRegisterFrame("GuildOnlineRecover", false);
            App.game.guiMgr.UnRegisterFrame("PvPRevive", false);
        }

        /// <summary>
        /// Reports where a player is.
        /// </summary>
        public static void SendPlayerMove(int roleId, Vector3 position, bool stop)
        {
            NetClient.Instance.Send(Cmd.Player_PlayerMove, new proto.player.PlayerMoveRequest() { role_id = roleId, x = position.x, y = position.y, z = position.z, stop = stop });
        }

        /// <summary>
        /// Revives the player.
        /// </summary>
        public static void SendPlayerRevive()
        {
            NetClient.Instance.Send(Cmd.Player_PlayerRevive, new core.Empty());
        }
    }
}
