using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of digging.
    /// </summary>
    public class MsgDig
    {
        /// <summary>
        /// Registers the handlers of this module's replies with ClientNet; called once from
        /// NetMsg.RegisterAll at the start.
        /// </summary>
        public static void Register()
        {
            NetClient.Instance.Register(Cmd.Dig_FindDigReply, OnFindDigReply);
        }

        /// <summary>
        /// Asks for the dig state.
        /// </summary>
        public static void SendFindDig()
        {
            NetClient.Instance.Send(Cmd.Dig_FindDig, new core.Empty());
        }

        /// <summary>
        /// The dig state opens the dig screen.
        /// </summary>
        private static void OnFindDigReply(byte[] body)
        {
            DigFrame.Register();
            App.game.guiMgr.ShowFrame("Dig");
            DigFrame.Instance.SetDig(NetClient.Parse<proto.dig.FindDigResponse>(body));
        }
    }
}
