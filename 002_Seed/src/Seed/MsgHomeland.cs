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
            NetClient.Instance.Register(Cmd.Homeland_HomePageReply, OnHomePageReply);
            NetClient.Instance.Register(Cmd.Homeland_OperateReply, OnOperateReply);
            NetClient.Instance.Register(Cmd.Homeland_FriendListReply, OnFriendListReply);
            NetClient.Instance.Register(Cmd.Homeland_HomeLevelReply, OnHomeLevelReply);
        }

        /// <summary>
        /// A homeland's page: shows the homeland frame (opening it when it is not up) with its
        /// owner and plots.
        /// </summary>
        static void OnHomePageReply(byte[] body)
        {
            proto.homeland.HomePageResponse r = NetClient.Parse<proto.homeland.HomePageResponse>(body);
            if (App.game.guiMgr.getFrame("Homeland") == null)
            {
                HomelandFrame.Register();
                App.game.guiMgr.ShowFrame("Homeland", false);
            }
            HomelandFrame.Instance.SetHomeInfo(r.role_id, r.nickname, r.career, r.home_level, r.exp, r.status);
            foreach (proto.homeland.LandInfo land in r.lands)
            {
                HomelandFrame.Instance.SetLandInfo(land.land_id, (HomelandFrame.LandStatus)land.status, land.seed_id, land.seed_at);
            }
        }

        static void OnOperateReply(byte[] body)
        {
            proto.homeland.OperateResponse r = NetClient.Parse<proto.homeland.OperateResponse>(body);
            if (HomelandFrame.Instance != null)
            {
                HomelandFrame.Instance.OperateSuccess(r.role_id, r.land_id, r.op_type, r.value);
            }
        }

        static void OnFriendListReply(byte[] body)
        {
            proto.homeland.FriendListResponse r = NetClient.Parse<proto.homeland.FriendListResponse>(body);
            if (HomelandFrame.Instance == null)
            {
                return;
            }
            HomelandFrame.Instance.ClearFriendList();
            foreach (proto.homeland.FriendInfo f in r.friends)
            {
                HomelandFrame.Instance.AddFriend(f.role_id, f.nickname, f.level, f.home_level, f.status, f.career);
            }
        }

        static void OnHomeLevelReply(byte[] body)
        {
            proto.homeland.HomeLevelResponse r = NetClient.Parse<proto.homeland.HomeLevelResponse>(body);
            if (HomelandFrame.Instance != null)
            {
                HomelandFrame.Instance.HomeLevelUpdate(r.home_level, r.exp);
            }
        }

        /// <summary>
        /// Whose homelands RequestFriendList lists.
        /// </summary>
        public enum FriendType
        {
            Friend = 1,
            Family = 2,
            Other = 3,
        }

        /// <summary>
        /// Asks for the friends, family or other players whose homelands can be visited; name filters.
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
