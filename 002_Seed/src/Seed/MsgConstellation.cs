using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of constellations (words).
    /// </summary>
    public class MsgConstellation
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
        /// Asks for the player's words.
        /// </summary>
        public static void SendFindWords()
        {
            NetClient.Instance.Send(Cmd.Constellation_FindWords, new core.Empty());
        }
    }
}
