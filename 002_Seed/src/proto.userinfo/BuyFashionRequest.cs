using ProtoBuf;

namespace proto.userinfo
{
    /// <summary>
    /// MsgUserInfo.BuyFashion: buys a fashion for the chosen time.
    /// </summary>
    [ProtoContract]
    public class BuyFashionRequest
    {
        [ProtoMember(1)]
        public int fashion_id;
        [ProtoMember(2)]
        public int day_state;
    }
}
