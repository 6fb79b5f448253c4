using ProtoBuf;

namespace proto.pass
{
    /// <summary>
    /// Reply to MsgPass.SendFindCrossGate: the map cell (s_pass_mapinfo_info id) the player has
    /// reached; the cells before it are passed, those after it locked.
    /// </summary>
    [ProtoContract]
    public class FindCrossGateResponse
    {
        [ProtoMember(1)]
        public int cur_id;
    }
}
