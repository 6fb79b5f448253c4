namespace Seed
{
    /// <summary>
    /// The player's friends.
    /// </summary>
    public class FriendsKrMgr
    {
        private static FriendsKrMgr instance = null;
        public static FriendsKrMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FriendsKrMgr();
                }
                return instance;
            }
        }

        /// <summary>
        /// Asks the server to add the player as a friend.
        /// </summary>
        public void SendAddFriend(long roleId)
        {
            MsgFriends.SendAddFriend(roleId);
        }
    }
}
