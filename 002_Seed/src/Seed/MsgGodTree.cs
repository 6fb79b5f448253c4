using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of the homeland god tree and its message board.
    /// </summary>
    public class MsgGodTree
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
        /// Leaves a message on a player's board.
        /// </summary>
        public static void SendLeaveMessage(long receiveId, string message)
        {
            NetClient.Instance.Send(Cmd.GodTree_LeaveMessage, new proto.godtree.LeaveMessageRequest() { receive_id = receiveId, message = message });
        }

        /// <summary>
        /// Asks for the next page of the board.
        /// </summary>
        public static void SendMessageNext()
        {
            NetClient.Instance.Send(Cmd.GodTree_MessageNext, new core.Empty());
        }

        /// <summary>
        /// Asks for one page of the board.
        /// </summary>
        public static void SendMessagePage(int page)
        {
            NetClient.Instance.Send(Cmd.GodTree_MessagePage, new proto.godtree.MessagePageRequest() { page = page });
        }

        /// <summary>
        /// Asks for the previous page of the board.
        /// </summary>
        public static void SendMessagePre()
        {
            NetClient.Instance.Send(Cmd.GodTree_MessagePre, new core.Empty());
        }

        /// <summary>
        /// Asks for a player's god tree.
        /// </summary>
        public static void SendTreePage(long roleId)
        {
            NetClient.Instance.Send(Cmd.GodTree_TreePage, new proto.godtree.TreePageRequest() { role_id = roleId });
        }
    }
}
