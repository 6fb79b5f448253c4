using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of weapons.
    /// </summary>
    public class MsgWeapon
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
        /// Asks for the weapon show.
        /// </summary>
        public static void Show()
        {
            NetClient.Instance.Send(Cmd.Weapon_Show, new core.Empty());
        }
    }
}
