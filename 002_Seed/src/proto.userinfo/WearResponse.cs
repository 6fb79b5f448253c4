using ProtoBuf;

namespace proto.userinfo
{
    /// <summary>
    /// The answer to MsgUserInfo.SendWear: the item now worn.
    /// </summary>
    [ProtoContract]
    public class WearResponse
    {
        [ProtoMember(1)]
        public int item_id;
    }
}
