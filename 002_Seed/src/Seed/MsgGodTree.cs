using System;
using System.Collections.Generic;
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
            NetClient.Instance.Register(Cmd.GodTree_MessagePageReply, OnMessagePageReply);
            NetClient.Instance.Register(Cmd.GodTree_MessageNextReply, OnMessagePageReply);
            NetClient.Instance.Register(Cmd.GodTree_MessagePreReply, OnMessagePageReply);
            NetClient.Instance.Register(Cmd.GodTree_LeaveMessageReply, OnLeaveMessageReply);
        }

        /// <summary>
        /// One page of the board: its messages and log entries are shown on the open board.
        /// </summary>
        static void OnMessagePageReply(byte[] body)
        {
            proto.godtree.MessagePageResponse r = NetClient.Parse<proto.godtree.MessagePageResponse>(body);
            if (HomelandMessageBoardFrame.Instance == null)
            {
                return;
            }
            List<HomelandMessage> messages = new List<HomelandMessage>();
            foreach (proto.godtree.MessageInfo m in r.messages)
            {
                HomelandMessage message = new HomelandMessage();
                message.messageId = m.message_id;
                message.iconName = CommonTools.GetHeadIcon(m.career);
                // The vip badge is "vip_05" for vip 5; no badge below vip 1.
                message.vipName = m.vip > 0 ? "vip_" + m.vip.ToString("00") : string.Empty;
                message.level = m.level;
                message.playerName = m.nickname;
                message.messageTime = TimeText(m.time);
                message.messageContext = m.message;
                messages.Add(message);
            }
            List<HomelandLog> logs = new List<HomelandLog>();
            foreach (proto.godtree.LogInfo l in r.logs)
            {
                HomelandLog log = new HomelandLog();
                log.id = l.id;
                log.type = l.type;
                log.roleID = l.role_id;
                log.name = l.name;
                log.param = l.param;
                log.time = TimeText(l.time);
                logs.Add(log);
            }
            HomelandMessageBoardFrame.Instance.ShowPage(r.page, r.max_page, messages, logs);
        }

        /// <summary>
        /// The message was left: the board clears what was written and shows the page it answers.
        /// </summary>
        static void OnLeaveMessageReply(byte[] body)
        {
            if (HomelandMessageBoardFrame.Instance != null)
            {
                HomelandMessageBoardFrame.Instance.MessageLeft();
            }
            OnMessagePageReply(body);
        }

        /// <summary>
        /// Seconds since 1970 as local date and time, e.g. "2015-06-01 14:30".
        /// </summary>
        static string TimeText(int seconds)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime().ToString("yyyy-MM-dd HH:mm");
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
