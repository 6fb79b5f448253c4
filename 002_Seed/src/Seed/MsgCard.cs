using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of cards.
    /// </summary>
    public class MsgCard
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
        /// Asks for the card draw state.
        /// </summary>
        public static void FindCardTemp()
        {
            NetClient.Instance.Send(Cmd.Card_FindCardTemp, new core.Empty());
        }
    }
}
