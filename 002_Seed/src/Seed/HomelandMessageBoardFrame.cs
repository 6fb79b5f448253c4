/*
 * Drives the home message board window. Register creates the frame under the name GUIResPathMgr
 * derives from the type and can show it at once. The board's buttons become MsgGodTree requests: a
 * page by number, the previous or next page, or posting the typed text to receive_id. Closing by
 * button or by the manager's close action closes the window first and then unregisters the frame.
 */
using Seed;
using UnityEngine;



namespace Seed
{
    partial class HomelandMessageBoardFrame : GUIFrame
    {
        public static HomelandMessageBoardFrame Instance;

        public static void Register(bool isShow=false)
        {
            // Returns at once while Instance is set, which is between RegisterEvents and
            // UnRegisteEvents, so repeated calls do not register the frame again.
            if (Instance != null)
                return;

            Debuger.Log("HomelandMessageBoardFrame");

            App.game.guiMgr.RegisterFrame<HomelandMessageBoardFrame>(GUIResPathMgr.GetFrameName<HomelandMessageBoardFrame>());

            if (isShow)
            {
                App.game.guiMgr.ShowFrame(GUIResPathMgr.GetFrameName<HomelandMessageBoardFrame>(), false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame(GUIResPathMgr.GetFrameName<HomelandMessageBoardFrame>(), false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("HomeBoard_Close", Board_Close);
            App.game.guiMgr.RegisterEvent("HomeBoard_Page", Board_Page);
            App.game.guiMgr.RegisterEvent("HomeBoard_BtnSend", Board_BtnSend);
            App.game.guiMgr.RegisterEvent("HomeBoard_BtnLeft", Board_BtnLeft);
            App.game.guiMgr.RegisterEvent("HomeBoard_BtnRight", Board_BtnRight);

            // The manager's close action reuses Board_Close, so both ways out close and unregister
            // alike.
            App.game.guiMgr.RegisterCloseEvent(GUIResPathMgr.GetFrameName<HomelandMessageBoardFrame>(), Board_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("HomeBoard_Close");
            App.game.guiMgr.UnRegisterEvent("HomeBoard_Page");
            App.game.guiMgr.UnRegisterEvent("HomeBoard_BtnSend");
            App.game.guiMgr.UnRegisterEvent("HomeBoard_BtnLeft");
            App.game.guiMgr.UnRegisterEvent("HomeBoard_BtnRight");

            App.game.guiMgr.UnRegisterCloseEvent(GUIResPathMgr.GetFrameName<HomelandMessageBoardFrame>());
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {

            base.Update();
        }
        #region "for ui"
        void Board_Close(string msg)
        {
            App.game.guiMgr.CloseFrame(GUIResPathMgr.GetFrameName<HomelandMessageBoardFrame>());
            HomelandMessageBoardFrame.UnRegister();
        }

        /// <summary>
        /// var is the page number carried by the button; non-numeric text is logged and ignored.
        /// </summary>
        void Board_Page(string var)
        {
            int page = 0;
            if (!int.TryParse(var, out page))
            {
                Debuger.LogError("error on Board_Page ");
                return;
            }
            MsgGodTree.SendMessagePage(page);
        }

        void Board_BtnSend(string msg)
        {
            // Sends whatever the input field currently holds to receive_id; the text is not
            // checked here.
            MsgGodTree.SendLeaveMessage(receive_id, HomelandMessageBoard.Instance.InputMessage());
        }

        void Board_BtnLeft(string msg)
        {
            // No page number is kept in this frame; the previous and next requests carry none.
            MsgGodTree.SendMessagePre();
        }

        void Board_BtnRight(string msg)
        {
            MsgGodTree.SendMessageNext();
        }

        #endregion

    }

}
