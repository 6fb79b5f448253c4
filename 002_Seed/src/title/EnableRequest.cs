using ProtoBuf;

namespace title
{
    /// <summary>
    /// MsgRoleTitle.SendEnable: wears a title.
    /// </summary>
    [ProtoContract]
    public class EnableRequest
    {
        [ProtoMember(1)]
        public int title_id;
    }
}
