using ProtoBuf;

namespace proto.homeland
{
    /// <summary>
    /// Reply to MsgHomeland.RequestOperate: the operation done on a plot; value is the seed
    /// planted when op_type is 1.
    /// </summary>
    [ProtoContract]
    public class OperateResponse
    {
        [ProtoMember(1)]
        public long role_id;
        [ProtoMember(2)]
        public int land_id;
        [ProtoMember(3)]
        public int op_type;
        [ProtoMember(4)]
        public int value;
    }
}
