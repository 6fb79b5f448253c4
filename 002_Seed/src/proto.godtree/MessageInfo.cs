using ProtoBuf;

namespace proto.godtree
{
    /// <summary>
    /// One message left on a board (MessagePageResponse.messages); time in seconds since 1970.
    /// </summary>
    [ProtoContract]
    public class MessageInfo
    {
        [ProtoMember(1)]
        public int message_id;
        [ProtoMember(2)]
        public int career;
        [ProtoMember(3)]
        public int vip;
        [ProtoMember(4)]
        public int level;
        [ProtoMember(5)]
        public string nickname;
        [ProtoMember(6)]
        public int time;
        [ProtoMember(7)]
        public string message;
    }
}
