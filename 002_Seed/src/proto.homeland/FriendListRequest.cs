using ProtoBuf;

namespace proto.homeland
{
    /// <summary>
    /// MsgHomeland.RequestFriendList: asks for the friends or family whose homelands can be visited; name filters.
    /// </summary>
    [ProtoContract]
    public class FriendListRequest
    {
        [ProtoMember(1)]
        public Seed.MsgHomeland.FriendType type;
        [ProtoMember(2)]
        public string name;
    }
}
