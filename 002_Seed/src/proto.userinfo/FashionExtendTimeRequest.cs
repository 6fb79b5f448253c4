using ProtoBuf;

namespace proto.userinfo
{
    /// <summary>
    /// MsgUserInfo.FashionExtendTime: extends a fashion's time.
    /// </summary>
    [ProtoContract]
    public class FashionExtendTimeRequest
    {
        [ProtoMember(1)]
        public int fashion_id;
        [ProtoMember(2)]
        public int day_state;
    }
}
