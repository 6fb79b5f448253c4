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
            // No reply handled yet: the handlers that open frames register here.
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
