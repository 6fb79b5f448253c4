using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The chat window (view "Chat"). It keeps the roles whose private chats came in and are not
    /// read yet, the role of the private chat that is open (-1 for none) and the lines of each
    /// private chat.
    /// </summary>
    class ChatFrame : GUIFrame
    {
        public static ChatFrame Instance = null;

        public static int curPrivateRoleId = -1;

        private static List<long> newPrivateChatList = new List<long>();

        /// <summary>
        /// The lines of each private chat, by the other role's id, oldest first.
        /// </summary>
        public static Dictionary<long, List<string>> privateChats = new Dictionary<long, List<string>>();

        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<ChatFrame>("Chat");
            if (isShow)
            {
                App.game.guiMgr.ShowFrame("Chat", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Chat", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Chat_Close", Chat_Close);
            App.game.guiMgr.RegisterCloseEvent("Chat", Chat_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Chat_Close");
            App.game.guiMgr.UnRegisterCloseEvent("Chat");
        }

        private void Chat_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("Chat");
            UnRegister();
        }

        /// <summary>
        /// The role of the oldest unread private chat, or -1 when there is none.
        /// </summary>
        public static long GetTheNewPrivateChatRoleId()
        {
            if (newPrivateChatList.Count == 0)
            {
                return -1;
            }
            return newPrivateChatList[0];
        }

        public static bool NewPrivateChatListIsNull()
        {
            return newPrivateChatList.Count == 0;
        }

        /// <summary>
        /// Opens the private chat window (PrivateChatFrame) with roleId, whose chat is then no
        /// longer unread.
        /// </summary>
        public static void ShowPrivateChat(long roleId)
        {
            curPrivateRoleId = (int)roleId;
            newPrivateChatList.Remove(roleId);
            PrivateChatFrame.Register(true);
        }

        /// <summary>
        /// Adds a line to the private chat that is open; with none open it is dropped.
        /// </summary>
        public static void AddPrivateChatMessage(string message)
        {
            if (curPrivateRoleId < 0)
            {
                return;
            }
            List<string> lines;
            if (!privateChats.TryGetValue(curPrivateRoleId, out lines))
            {
                lines = new List<string>();
                privateChats.Add(curPrivateRoleId, lines);
            }
            lines.Add(message);
            Debuger.Log("private chat to " + curPrivateRoleId + ": " + message);
        }
    }
}
