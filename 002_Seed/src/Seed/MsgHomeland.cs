using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of the homeland.
    /// </summary>
    public class MsgHomeland
    {
        /// <summary>
        /// Registers the handlers of this module's replies with ClientNet; called once from
        /// NetMsg.RegisterAll at the start.
        /// </summary>
        public static void Register()
        {
            // No reply handled yet: the handlers that open frames register here.
        }

        /// <summary>
        /// Whose homelands RequestFriendList lists.
        /// </summary>
        public enum FriendType
        {
            Friend = 1,
            Family = 2,
        }

        /// <summary>
        /// Asks for the friends or family whose homelands can be visited; name filters.
        /// </summary>
        public static void RequestFriendList(FriendType type, string name)
        {
            NetClient.Instance.Send(Cmd.Homeland_FriendList, new proto.homeland.FriendListRequest() { type = type, name = name });
        }

        /// <summary>
        /// Asks for a player's homeland.
        /// </summary>
        public static void RequestHomePage(int roleId)
        {
            NetClient.Instance.Send(Cmd.Homeland_HomePage, new proto.homeland.HomePageRequest() { role_id = roleId });
        }

        /// <summary>
        /// Works a piece of land (seedId -1 when no seed is planted).
        /// </summary>
        public static void RequestOperate(long roleId, int landId, int opType, int seedId)
        {
            NetClient.Instance.Send(Cmd.Homeland_Operate, new proto.homeland.OperateRequest() { role_id = roleId, land_id = landId, op_type = opType, seed_id = seedId });
        }
    }
}
