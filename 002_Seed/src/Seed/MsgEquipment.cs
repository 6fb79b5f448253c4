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
        /// Registers the handlers of this module's replies with ClientNet; called once from
        /// NetMsg.RegisterAll at the start.
        /// </summary>
        public static void Register()
        {
            NetClient.Instance.Register(Cmd.Equipment_FindRoleEquipReply, OnFindRoleEquipReply);
        }

        /// <summary>
        /// Asks for the role's equipment; open is set when the equipment frame opens on the reply.
        /// </summary>
        public static void SendFindRoleEquip(bool open)
        {
            NetClient.Instance.Send(Cmd.Equipment_FindRoleEquip, new proto.equipment.FindRoleEquipRequest() { open = open });
        }

        /// <summary>
        /// The role's equipment: asked with open, it opens the equipment window on it.
        /// </summary>
        private static void OnFindRoleEquipReply(byte[] body)
        {
            proto.equipment.FindRoleEquipResponse msg = NetClient.Parse<proto.equipment.FindRoleEquipResponse>(body);
            if (msg.open)
            {
                EquipmentFrame.Register();
                App.game.guiMgr.ShowFrame("Equipment");
                EquipmentFrame.Instance.SetEquips(msg.equips);
            }
        }
    }
}
