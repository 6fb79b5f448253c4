using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of friends.
    /// </summary>
    public class MsgFriends
    {
        /// <summary>
        /// Asks to add a player as a friend.
        /// </summary>
        public static void SendAddFriend(long roleId)
        {
            NetClient.Instance.Send(Cmd.Friends_AddFriend, new proto.friends.AddFriendRequest() { role_id = roleId });
        }

        /// <summary>
        /// Removes a friend.
        /// </summary>
        public static void SendDeleteFriend(long roleId)
        {
            NetClient.Instance.Send(Cmd.Friends_DeleteFriend, new proto.friends.DeleteFriendRequest() { role_id = roleId });
        }
    }
}
