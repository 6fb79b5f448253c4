using System.Collections.Generic;
using ProtoBuf;

namespace proto.godtree
{
    /// <summary>
    /// Reply to the board's page requests (MsgGodTree.SendMessagePage, SendMessageNext,
    /// SendMessagePre) and to SendLeaveMessage: one page of the board, counted from 1, of max_page.
    /// </summary>
    [ProtoContract]
    public class MessagePageResponse
    {
        [ProtoMember(1)]
        public int page;
        [ProtoMember(2)]
        public int max_page;
        [ProtoMember(3)]
        public List<MessageInfo> messages = new List<MessageInfo>();
        [ProtoMember(4)]
        public List<LogInfo> logs = new List<LogInfo>();
    }
}
