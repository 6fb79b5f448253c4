using ProtoBuf;

namespace proto.samsara
{
    /// <summary>
    /// MsgSamsara.SendLeaveRoom: leaves the tower room (the callers pass false).
    /// </summary>
    [ProtoContract]
    public class LeaveRoomRequest
    {
        [ProtoMember(1)]
        public bool flag;
    }
}
