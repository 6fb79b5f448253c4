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
        /// Asks for the weapon show.
        /// </summary>
        public static void Show()
        {
            NetClient.Instance.Send(Cmd.Weapon_Show, new core.Empty());
        }
    }
}
