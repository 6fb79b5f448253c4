using ProtoBuf;

namespace proto.friends
{
    /// <summary>
    /// MsgFriends.SendDeleteFriend: removes a friend.
    /// </summary>
    [ProtoContract]
    public class DeleteFriendRequest
    {
        [ProtoMember(1)]
        public long role_id;
    }
}
