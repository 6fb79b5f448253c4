using ProtoBuf;

namespace proto.homeland
{
    /// <summary>
    /// MsgHomeland.RequestOperate: works a piece of land (seedId -1 when no seed is planted).
    /// </summary>
    [ProtoContract]
    public class OperateRequest
    {
        [ProtoMember(1)]
        public long role_id;
        [ProtoMember(2)]
        public int land_id;
        [ProtoMember(3)]
        public int op_type;
        [ProtoMember(4)]
        public int seed_id;
    }
}
