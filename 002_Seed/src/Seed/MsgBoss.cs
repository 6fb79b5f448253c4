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
            // No reply handled yet: the handlers that open frames register here.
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
    }
}
