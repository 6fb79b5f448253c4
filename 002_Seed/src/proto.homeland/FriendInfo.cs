using ProtoBuf;

namespace proto.homeland
{
    /// <summary>
    /// One player whose homeland can be visited (FriendListResponse.friends).
    /// </summary>
    [ProtoContract]
    public class FriendInfo
    {
        [ProtoMember(1)]
        public long role_id;
        [ProtoMember(2)]
        public string nickname;
        [ProtoMember(3)]
        public int level;
        [ProtoMember(4)]
        public int home_level;
        [ProtoMember(5)]
        public int status;
        [ProtoMember(6)]
        public int career;
    }
}
