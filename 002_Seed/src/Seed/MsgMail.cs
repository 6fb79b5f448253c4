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
