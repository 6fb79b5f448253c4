using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ranking
{
    /// <summary>
    /// The players standing on a leaderboard's podium, with what their models wear.
    /// </summary>
    [ProtoContract]
    public class RankingModelResponse
    {
        [ProtoMember(1)]
        public List<ModelInfo> list = new List<ModelInfo>();

        /// <summary>
        /// One player on the podium.
        /// </summary>
        [ProtoContract]
        public class ModelInfo
        {
            [ProtoMember(1)]
            public int role_id;
            [ProtoMember(2)]
            public string nickname;
            [ProtoMember(3)]
            public int vip;
            [ProtoMember(4)]
            public int value;
            [ProtoMember(5)]
            public int wing_id;
            [ProtoMember(6)]
            public profile.ProfileInfoResponse.EquipmentInfo equipment;
            [ProtoMember(7)]
            public List<int> fashions = new List<int>();
        }
    }
}
