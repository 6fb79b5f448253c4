using ProtoBuf;

namespace proto.guildbattle
{
    /// <summary>
    /// MsgGuildBattle.SendBattleReport: asks for the battle report of our side, or of the rival.
    /// </summary>
    [ProtoContract]
    public class BattleReportRequest
    {
        [ProtoMember(1)]
        public bool our_side;
    }
}
