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
        /// Registers the handlers of this module's replies with ClientNet; called once from
        /// NetMsg.RegisterAll at the start.
        /// </summary>
        public static void Register()
        {
            // No reply handled yet: the handlers that open frames register here.
        }

        /// <summary>
        /// Deletes a role.
        /// </summary>
        public static void SendDeleteRole(int roleId)
        {
            NetClient.Instance.Send(Cmd.Account_DeleteRole, new proto.account.DeleteRoleRequest() { role_id = roleId });
        }
    }
}
