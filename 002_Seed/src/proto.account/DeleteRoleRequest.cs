using ProtoBuf;

namespace proto.account
{
    /// <summary>
    /// MsgAccount.SendDeleteRole: deletes a role.
    /// </summary>
    [ProtoContract]
    public class DeleteRoleRequest
    {
        [ProtoMember(1)]
        public int role_id;
    }
}
