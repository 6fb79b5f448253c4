using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    partial class HomelandMessageBoardFrame : GUIFrame
    {
        /// <summary>
        /// The role whose home the board belongs to: messages sent are left for that role.
        /// </summary>
        public long receive_id;

        /// <summary>
        /// Shows the message board of roleId's home (the board already open turns to that home)
        /// and asks for its first page.
        /// </summary>
        public static void openMessageBoard(long roleId)
        {
            Register(true);
            Instance.receive_id = roleId;
            MsgGodTree.SendMessagePage(1);
        }

        /// <summary>
        /// Shows one page of the board, counted from 1, of maxPage: its messages and log entries.
        /// </summary>
        public void ShowPage(int page, int maxPage, List<HomelandMessage> messages, List<HomelandLog> logs)
        {
            HomelandMessageBoard.Instance.SetPage(page, maxPage);
            HomelandMessageBoard.Instance.ShowMessages(messages);
            HomelandMessageBoard.Instance.ShowLogs(logs);
        }

        /// <summary>
        /// The message written was left on the board: the input is emptied.
        /// </summary>
        public void MessageLeft()
        {
            HomelandMessageBoard.Instance.ClearInput();
        }
    }
}
