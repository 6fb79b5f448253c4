using ProtoBuf;

namespace pve
{
    /// <summary>
    /// MsgPVE.SendLeaveRoom: leaves the pve room; single for a single-player map.
    /// </summary>
    [ProtoContract]
    public class LeaveRoomRequest
    {
        [ProtoMember(1)]
        public bool single;
    }
}
