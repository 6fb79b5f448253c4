using System;
using System.Collections.Generic;
using ProtoBuf;

namespace pve
{
    /// <summary>
    /// The rewards of a finished pve map, pushed by the server when the battle ends.
    /// </summary>
    [ProtoContract]
    public class RequestRewardResponse
    {
        [ProtoMember(1)]
        public int map_id;
        [ProtoMember(2)]
        public int star;
        [ProtoMember(3)]
        public RewardItem extra;
        [ProtoMember(4)]
        public List<RewardItem> list = new List<RewardItem>();

        /// <summary>
        /// One reward: its kind, id and amount.
        /// </summary>
        [ProtoContract]
        public class RewardItem
        {
            [ProtoMember(1)]
            public lib.ItemType type;
            [ProtoMember(2)]
            public int item_id;
            [ProtoMember(3)]
            public int num;
        }
    }
}
