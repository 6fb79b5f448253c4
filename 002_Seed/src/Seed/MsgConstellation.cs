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
        /// Asks for the player's words.
        /// </summary>
        public static void SendFindWords()
        {
            NetClient.Instance.Send(Cmd.Constellation_FindWords, new core.Empty());
        }
    }
}
