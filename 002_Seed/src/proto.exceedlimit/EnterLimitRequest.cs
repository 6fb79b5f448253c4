using ProtoBuf;

namespace proto.exceedlimit
{
    /// <summary>
    /// MsgExceedLimit.SendEnterLimit: enters an exceed-limit activity; rankCount is how many leaderboard rows to show.
    /// </summary>
    [ProtoContract]
    public class EnterLimitRequest
    {
        [ProtoMember(1)]
        public int rank_count;
        [ProtoMember(2)]
        public int activity_type;
    }
}
