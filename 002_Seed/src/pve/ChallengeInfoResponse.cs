using ProtoBuf;

namespace pve
{
    /// <summary>
    /// The reply to MsgPVE.SendGetChallengeInfo: the map (s_pve_info id) the player enters;
    /// single for a single-player map.
    /// </summary>
    [ProtoContract]
    public class ChallengeInfoResponse
    {
        [ProtoMember(1)]
        public int map_id;
        [ProtoMember(2)]
        public bool single;
    }
}
