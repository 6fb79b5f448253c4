using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of scenes.
    /// </summary>
    public class MsgScene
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
        /// Leaves the city.
        /// </summary>
        public static void SendLeaveCity()
        {
            NetClient.Instance.Send(Cmd.Scene_LeaveCity, new core.Empty());
        }

        /// <summary>
        /// Reports that the scene has loaded.
        /// </summary>
        public static void SendLoadingSceneSuccess()
        {
            NetClient.Instance.Send(Cmd.Scene_LoadingSceneSuccess, new core.Empty());
        }
    }
}
