using ProtoBuf;

namespace proto.godtree
{
    /// <summary>
    /// One entry of a homeland's log (MessagePageResponse.logs): who did what (type) with what
    /// amount (param); time in seconds since 1970.
    /// </summary>
    [ProtoContract]
    public class LogInfo
    {
        [ProtoMember(1)]
        public int id;
        [ProtoMember(2)]
        public int type;
        [ProtoMember(3)]
        public long role_id;
        [ProtoMember(4)]
        public string name;
        [ProtoMember(5)]
        public int param;
        [ProtoMember(6)]
        public int time;
    }
}
