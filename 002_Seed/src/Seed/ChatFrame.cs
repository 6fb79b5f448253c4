using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The chat window (view "Chat"). It keeps the roles whose private chats came in and are not
    /// read yet, and the role of the private chat that is open (-1 for none).
    /// </summary>
    class ChatFrame : GUIFrame
    {
        public static ChatFrame Instance = null;

        public static int curPrivateRoleId = -1;

        private static List<long> newPrivateChatList = new List<long>();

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
        /// Opens the private chat with roleId, which is then no longer unread.
        /// </summary>
        public static void ShowPrivateChat(long roleId)
        {
            curPrivateRoleId = (int)roleId;
            newPrivateChatList.Remove(roleId);
            Register(true);
        }

        /// <summary>
        /// Sends a line to the role of the open private chat.
        /// </summary>
        public static void AddPrivateChatMessage(string message)
        {
            Debuger.Log("private chat to " + curPrivateRoleId + ": " + message);
        }
    }
}
