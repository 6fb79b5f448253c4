using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of equipment.
    /// </summary>
    public class MsgEquipment
    {
        /// <summary>
        /// Asks for the role's equipment; open is set when the equipment frame opens on the reply.
        /// </summary>
        public static void SendFindRoleEquip(bool open)
        {
            NetClient.Instance.Send(Cmd.Equipment_FindRoleEquip, new proto.equipment.FindRoleEquipRequest() { open = open });
        }
    }
}
