using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto.activities
{
    /// <summary>
    /// Reply to ActiveCodeRequest: the items the code gave.
    /// </summary>
    [ProtoContract]
    public class ActiveCodeResponse
    {
        [ProtoMember(1)]
        public List<RewardItem> rewards = new List<RewardItem>();

        /// <summary>
        /// One reward: the item and how many.
        /// </summary>
        [ProtoContract]
        public class RewardItem
        {
            [ProtoMember(1)]
            public int item_id;
            [ProtoMember(2)]
            public int num;
        }
    }
}
