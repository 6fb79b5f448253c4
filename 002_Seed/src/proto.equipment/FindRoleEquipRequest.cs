using ProtoBuf;

namespace proto.equipment
{
    /// <summary>
    /// MsgEquipment.SendFindRoleEquip: asks for the role's equipment; open is set when the equipment frame opens on the reply.
    /// </summary>
    [ProtoContract]
    public class FindRoleEquipRequest
    {
        [ProtoMember(1)]
        public bool open;
    }
}
