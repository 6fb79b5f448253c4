using ProtoBuf;

namespace proto.friends
{
    /// <summary>
    /// MsgFriends.SendAddFriend: asks to add a player as a friend.
    /// </summary>
    [ProtoContract]
    public class AddFriendRequest
    {
        [ProtoMember(1)]
        public long role_id;
    }
}
