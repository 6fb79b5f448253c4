using System.Collections.Generic;
using ProtoBuf;

namespace proto.pet
{
    /// <summary>
    /// MsgPet.SendSynthetizeEquip: upgrades the piece picked first with the materials picked after
    /// it; pet_id is the pet wearing the piece, 0 when it lies in the bag.
    /// </summary>
    [ProtoContract]
    public class SynthetizeEquipRequest
    {
        [ProtoMember(1)]
        public int equip_id;
        [ProtoMember(2)]
        public int pet_id;
        [ProtoMember(3)]
        public List<int> material_ids = new List<int>();
    }
}
