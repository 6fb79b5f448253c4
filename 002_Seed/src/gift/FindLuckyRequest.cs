using ProtoBuf;
using Seed;

namespace gift
{
    /// <summary>
    /// MsgGift.SendFindLucky: asks for the state of one treasure draw.
    /// </summary>
    [ProtoContract]
    public class FindLuckyRequest
    {
        [ProtoMember(1)]
        public MsgGift.OpenTreasureTypeE type;
    }
}
