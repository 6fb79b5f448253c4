using ProtoBuf;

namespace proto.guildbattle
{
    /// <summary>
    /// Reply to MsgGuildBattle.SendBattleReport: which side's report this is.
    /// </summary>
    [ProtoContract]
    public class BattleReportResponse
    {
        [ProtoMember(1)]
        public bool our_side;
    }
}
