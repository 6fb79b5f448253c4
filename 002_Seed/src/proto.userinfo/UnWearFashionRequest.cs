using ProtoBuf;

namespace proto.userinfo
{
    /// <summary>
    /// MsgUserInfo.UnWearFashion: takes a fashion off.
    /// </summary>
    [ProtoContract]
    public class UnWearFashionRequest
    {
        [ProtoMember(1)]
        public int fashion_id;
    }
}
