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
        /// Revives the player.
        /// </summary>
        public static void SendPlayerRevive()
        {
            NetClient.Instance.Send(Cmd.Player_PlayerRevive, new core.Empty());
        }
    }
}
