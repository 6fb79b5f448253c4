using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of the role's titles.
    /// </summary>
    public class MsgRoleTitle
    {
        /// <summary>
        /// Registers the handlers of this module's replies with ClientNet; called once from
        /// NetMsg.RegisterAll at the start.
        /// </summary>
        public static void Register()
        {
            NetClient.Instance.Register(Cmd.Title_ListReply, OnListReply);
            NetClient.Instance.Register(Cmd.Title_EnableReply, OnEnableReply);
            NetClient.Instance.Register(Cmd.Title_DisableReply, OnDisableReply);
        }

        public static title.ListResponse lastList = null;

        /// <summary>
        /// Takes the worn title off.
        /// </summary>
        public static void SendDisable()
        {
            NetClient.Instance.Send(Cmd.Title_Disable, new core.Empty());
        }

        /// <summary>
        /// Wears a title.
        /// </summary>
        public static void SendEnable(int titleId)
        {
            NetClient.Instance.Send(Cmd.Title_Enable, new title.EnableRequest() { title_id = titleId });
        }

        /// <summary>
        /// Asks for the titles the player owns.
        /// </summary>
        public static void SendList()
        {
            NetClient.Instance.Send(Cmd.Title_List, new core.Empty());
        }

        private static void OnListReply(byte[] body)
        {
            title.ListResponse msg = NetClient.Parse<title.ListResponse>(body);
            lastList = msg;
            if (ProfileFrame.Instance != null)
            {
                ProfileFrame.Instance.ShowMyTitle(msg);
            }
        }

        /// <summary>
        /// The title asked for is worn: the profile shows it as the one in use.
        /// </summary>
        private static void OnEnableReply(byte[] body)
        {
            if (ProfileFrame.Instance != null)
            {
                ProfileFrame.Instance.myTitleState(true);
            }
        }

        /// <summary>
        /// The title is taken off: the profile and the player show none.
        /// </summary>
        private static void OnDisableReply(byte[] body)
        {
            if (ProfileFrame.Instance != null)
            {
                ProfileFrame.Instance.myTitleState(false);
            }
        }
    }
}
