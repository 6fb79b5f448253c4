using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of the account: roles.
    /// </summary>
    public class MsgAccount
    {
        /// <summary>
        /// Deletes a role.
        /// </summary>
        public static void SendDeleteRole(int roleId)
        {
            NetClient.Instance.Send(Cmd.Account_DeleteRole, new proto.account.DeleteRoleRequest() { role_id = roleId });
        }
    }
}
