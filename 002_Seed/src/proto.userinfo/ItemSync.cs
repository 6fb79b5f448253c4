using System.Collections.Generic;
using ProtoBuf;

namespace proto.userinfo
{
    /// <summary>
    /// Pushed by the server when the bag changes: each item's change (negative when used up) and
    /// the reason, one of the Seed.SyncSource codes.
    /// </summary>
    [ProtoContract]
    public class ItemSync
    {
        [ProtoMember(1)]
        public List<ItemChange> items = new List<ItemChange>();
        [ProtoMember(2)]
        public int source;

        /// <summary>
        /// One item and how many were added (negative: taken away).
        /// </summary>
        [ProtoContract]
        public class ItemChange
        {
            [ProtoMember(1)]
            public int item_id;
            [ProtoMember(2)]
            public int num;
        }
    }
}
