using System.Collections.Generic;
using ProtoBuf;

namespace proto.equipment
{
    /// <summary>
    /// Reply to MsgEquipment.SendFindRoleEquip: the role's equipment; open as the request had it.
    /// </summary>
    [ProtoContract]
    public class FindRoleEquipResponse
    {
        [ProtoMember(1)]
        public bool open;
        [ProtoMember(2)]
        public List<EquipInfo> equips = new List<EquipInfo>();

        /// <summary>
        /// A piece the role wears: its item (s_item_info) and strengthen level.
        /// </summary>
        [ProtoContract]
        public class EquipInfo
        {
            [ProtoMember(1)]
            public int item_id;
            [ProtoMember(2)]
            public int strengthen_level;
        }
    }
}
