using System.Collections.Generic;
using ProtoBuf;
using Seed;

namespace gift
{
    /// <summary>
    /// Reply to ReceiveLuckyRequest: what the draw gave, and the seconds until the draw's next free
    /// draw.
    /// </summary>
    [ProtoContract]
    public class ReceiveLuckyResponse
    {
        [ProtoMember(1)]
        public MsgGift.OpenTreasureTypeE type;
        [ProtoMember(2)]
        public int remain_time;
        [ProtoMember(3)]
        public List<LuckyItem> items = new List<LuckyItem>();

        /// <summary>
        /// One prize: its kind (a lib.ItemType value), its id (item id, pet type, ...) and count.
        /// </summary>
        [ProtoContract]
        public class LuckyItem
        {
            [ProtoMember(1)]
            public int item_type;
            [ProtoMember(2)]
            public int item_id;
            [ProtoMember(3)]
            public int item_num;
        }
    }
}
