using System;
using System.Collections.Generic;
using ProtoBuf;

namespace gift
{
    /// <summary>
    /// Reply to ActivityIntegralRequest: the player's fragments and points, the event's time span
    /// and the leaderboard.
    /// </summary>
    [ProtoContract]
    public class ActivityIntegralResponse
    {
        [ProtoMember(1)]
        public int fragment;
        [ProtoMember(2)]
        public int integral;
        [ProtoMember(3)]
        public int start_time;
        [ProtoMember(4)]
        public int end_time;
        [ProtoMember(5)]
        public List<IntegralInfo> infos = new List<IntegralInfo>();

        /// <summary>
        /// One leaderboard row.
        /// </summary>
        [ProtoContract]
        public class IntegralInfo
        {
            [ProtoMember(1)]
            public int role_id;
            [ProtoMember(2)]
            public string role_name;
            [ProtoMember(3)]
            public int rank;
            [ProtoMember(4)]
            public int integral;
        }
    }
}
