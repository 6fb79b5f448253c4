using ProtoBuf;

namespace proto.godtree
{
    /// <summary>
    /// MsgGodTree.SendMessagePage: asks for one page of the board.
    /// </summary>
    [ProtoContract]
    public class MessagePageRequest
    {
        [ProtoMember(1)]
        public int page;
    }
}
