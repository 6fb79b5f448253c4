using ProtoBuf;

namespace proto.userinfo
{
    /// <summary>
    /// MsgUserInfo.WearFashion: wears a fashion.
    /// </summary>
    [ProtoContract]
    public class WearFashionRequest
    {
        [ProtoMember(1)]
        public int fashion_id;
    }
}
