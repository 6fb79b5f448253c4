using ProtoBuf;
using Seed;

namespace gift
{
    /// <summary>
    /// MsgGift.SendReceiveLucky: draws once, or ten times when ten is set.
    /// </summary>
    [ProtoContract]
    public class ReceiveLuckyRequest
    {
        [ProtoMember(1)]
        public MsgGift.OpenTreasureTypeE type;
        [ProtoMember(2)]
        public bool ten;
    }
}
