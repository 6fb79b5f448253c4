using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of mail.
    /// </summary>
    public class MsgMail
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
        /// Asks for the closed mail.
        /// </summary>
        public static void FindCloseMail()
        {
            NetClient.Instance.Send(Cmd.Mail_FindCloseMail, new core.Empty());
        }

        /// <summary>
        /// Asks for the mail.
        /// </summary>
        public static void FindMail()
        {
            NetClient.Instance.Send(Cmd.Mail_FindMail, new core.Empty());
        }
    }
}
