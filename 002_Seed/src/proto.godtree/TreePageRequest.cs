using ProtoBuf;

namespace proto.godtree
{
    /// <summary>
    /// MsgGodTree.SendTreePage: asks for a player's god tree.
    /// </summary>
    [ProtoContract]
    public class TreePageRequest
    {
        [ProtoMember(1)]
        public long role_id;
    }
}
