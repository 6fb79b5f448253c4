using ProtoBuf;

namespace proto.activities
{
    /// <summary>
    /// MsgActivities.SendBattleActivities: asks for the battle activities; init is set on the main menu's first entry.
    /// </summary>
    [ProtoContract]
    public class BattleActivitiesRequest
    {
        [ProtoMember(1)]
        public bool init;
    }
}
