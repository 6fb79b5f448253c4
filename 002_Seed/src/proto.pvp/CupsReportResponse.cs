using ProtoBuf;

namespace proto.pvp
{
    /// <summary>
    /// Pushed when a pvp match ends: the player's cups before it, the cups won (negative when
    /// lost) and the denounce rewarded.
    /// </summary>
    [ProtoContract]
    public class CupsReportResponse
    {
        [ProtoMember(1)]
        public int cups;
        [ProtoMember(2)]
        public int reward_cups;
        [ProtoMember(3)]
        public int denounce;
    }
}
