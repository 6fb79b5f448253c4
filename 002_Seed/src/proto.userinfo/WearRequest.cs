using ProtoBuf;

namespace proto.userinfo
{
    /// <summary>
    /// MsgUserInfo.SendWear: wears an item.
    /// </summary>
    [ProtoContract]
    public class WearRequest
    {
        [ProtoMember(1)]
        public int item_id;
    }
}
