using ProtoBuf;

namespace proto.godtree
{
    /// <summary>
    /// MsgGodTree.SendLeaveMessage: leaves a message on a player's board.
    /// </summary>
    [ProtoContract]
    public class LeaveMessageRequest
    {
        [ProtoMember(1)]
        public long receive_id;
        [ProtoMember(2)]
        public string message;
    }
}
