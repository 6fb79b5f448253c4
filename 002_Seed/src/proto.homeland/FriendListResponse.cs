using System.Collections.Generic;
using ProtoBuf;

namespace proto.homeland
{
    /// <summary>
    /// Reply to MsgHomeland.RequestFriendList: the friends or family whose homelands can be visited.
    /// </summary>
    [ProtoContract]
    public class FriendListResponse
    {
        [ProtoMember(1)]
        public List<FriendInfo> friends = new List<FriendInfo>();
    }
}
