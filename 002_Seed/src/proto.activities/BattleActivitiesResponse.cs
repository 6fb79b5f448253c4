using System.Collections.Generic;
using ProtoBuf;

namespace proto.activities
{
    /// <summary>
    /// The reply to MsgActivities.SendBattleActivities: the battle activities open to the player
    /// (ids of s_battle_activities_info); init echoes the request's.
    /// </summary>
    [ProtoContract]
    public class BattleActivitiesResponse
    {
        [ProtoMember(1)]
        public bool init;
        [ProtoMember(2)]
        public List<int> ids = new List<int>();
    }
}
