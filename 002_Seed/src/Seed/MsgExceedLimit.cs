using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of the personal exceed-limit activities.
    /// </summary>
    public class MsgExceedLimit
    {
        /// <summary>
        /// The exceed-limit activities; the number is sent as the activity type.
        /// </summary>
        public enum PersonalExceedActivityType
        {
            LimitTimeBossActivity = 3,
        }

        public static void SendEnterLimit(int rankCount, PersonalExceedActivityType activityType)
        {
            SendEnterLimit(rankCount, (int)activityType);
        }

        /// <summary>
        /// Enters an exceed-limit activity; rankCount is how many leaderboard rows to show.
        /// </summary>
        public static void SendEnterLimit(int rankCount, int activityType)
        {
            NetClient.Instance.Send(Cmd.ExceedLimit_EnterLimit, new proto.exceedlimit.EnterLimitRequest() { rank_count = rankCount, activity_type = activityType });
        }
    }
}
