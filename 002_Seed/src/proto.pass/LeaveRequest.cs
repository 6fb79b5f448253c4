using ProtoBuf;

namespace proto.pass
{
    /// <summary>
    /// MsgPass.SendLeave: leaves the pass map (the callers pass false).
    /// </summary>
    [ProtoContract]
    public class LeaveRequest
    {
        [ProtoMember(1)]
        public bool flag;
    }
}
