using ProtoBuf;
using Seed;

namespace gift
{
    /// <summary>
    /// Reply to FindLuckyRequest: the state of one treasure draw, the seconds until its next free
    /// draw (0: a free draw is there) and the draws left until the guaranteed reward.
    /// </summary>
    [ProtoContract]
    public class FindLuckyResponse
    {
        [ProtoMember(1)]
        public MsgGift.OpenTreasureTypeE type;
        [ProtoMember(2)]
        public int remain_time;
        [ProtoMember(3)]
        public int luck_time;
    }
}
