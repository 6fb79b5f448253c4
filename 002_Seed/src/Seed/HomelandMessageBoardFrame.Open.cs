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
        /// Shows the message board of roleId's home.
        /// </summary>
        public static void openMessageBoard(long roleId)
        {
            string name = GUIResPathMgr.GetFrameName<HomelandMessageBoardFrame>();
            App.game.guiMgr.RegisterFrame<HomelandMessageBoardFrame>(name);
            App.game.guiMgr.ShowFrame(name, false);
            HomelandMessageBoardFrame frame = App.game.guiMgr.getFrame(name) as HomelandMessageBoardFrame;
            frame.receive_id = roleId;
        }
    }
}
