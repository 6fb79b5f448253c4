using ProtoBuf;

namespace proto.pvp
{
    /// <summary>
    /// The reply to MsgPVP.SendSinglePvp: the match's map (s_pvp_info id); battle_model 1 is the
    /// arena, which keeps the score.
    /// </summary>
    [ProtoContract]
    public class SinglePvpResponse
    {
        [ProtoMember(1)]
        public int map_id;
        [ProtoMember(2)]
        public int battle_model;
    }
}
