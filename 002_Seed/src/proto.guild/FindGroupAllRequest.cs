using ProtoBuf;

namespace proto.guild
{
    /// <summary>
    /// MsgGuild.FindGroupAll: asks for a page of the guild list.
    /// </summary>
    [ProtoContract]
    public class FindGroupAllRequest
    {
        [ProtoMember(1)]
        public int start;
        [ProtoMember(2)]
        public int count;
        [ProtoMember(3)]
        public bool refresh;
    }
}
