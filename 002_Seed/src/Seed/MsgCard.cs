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
        /// Asks for the card draw state.
        /// </summary>
        public static void FindCardTemp()
        {
            NetClient.Instance.Send(Cmd.Card_FindCardTemp, new core.Empty());
        }
    }
}
