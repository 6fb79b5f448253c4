using System.Collections.Generic;
using ProtoBuf;

namespace proto.boss
{
    /// <summary>
    /// Pushed when the world boss battle ends: the player's rank, the damage dealt and the
    /// rewards, each under a heading (a text id).
    /// </summary>
    [ProtoContract]
    public class WorldBossResultResponse
    {
        [ProtoMember(1)]
        public int rank;
        [ProtoMember(2)]
        public int damage;
        [ProtoMember(3)]
        public List<Reward> rewards = new List<Reward>();

        [ProtoContract]
        public class Reward
        {
            [ProtoMember(1)]
            public int title;
            [ProtoMember(2)]
            public lib.ItemType type;
            [ProtoMember(3)]
            public int item_id;
            [ProtoMember(4)]
            public int num;
        }
    }
}
