/*
 * Drives the "PrivateChat" window. Register adds it to the GUI manager and can show it.
 * RegisterEvents binds background, close, submit and head events and publishes Instance, and
 * UnRegisteEvents reverses both. Every close path goes through CloseDialog, which closes and
 * unregisters the frame, resets ChatFrame.curPrivateRoleId to -1 and turns off the friend menu
 * hint if no new private chats remain. Submitting reads and empties the PrivateChat input, filters
 * the text and passes it to ChatFrame.AddPrivateChatMessage.
 */
using System;
using UnityEngine;

namespace Seed
{
    class PrivateChatFrame : GUIFrame
    {
        #region Instance

        public static PrivateChatFrame Instance = null;
        #endregion

        #region Private Member

        #endregion
        #region Regiest
        /// <summary>
        /// With the default false the frame is only registered; true also shows it straight away.
        /// </summary>
        public static void Register(bool open = false)
        {
            App.game.guiMgr.RegisterFrame<PrivateChatFrame>("PrivateChat");
            if (open)
            {
                App.game.guiMgr.ShowFrame("PrivateChat", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PrivateChat", false);
        }
        #endregion
        #region Callback
        #endregion
        #region Method
        #endregion
        #region Override
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("PrivateChat_ClickBg", PrivateChat_ClickBg);
            App.game.guiMgr.RegisterEvent("PrivateChat_Close", PrivateChat_Close);
            App.game.guiMgr.RegisterEvent("Private_Submit", Private_Submit);
            App.game.guiMgr.RegisterEvent("Private_Head", Private_Head);

            // The manager's close event goes to the close handler, so it also passes through
            // CloseDialog.
            App.game.guiMgr.RegisterCloseEvent("PrivateChat", PrivateChat_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;

            App.game.guiMgr.UnRegisterEvent("PrivateChat_ClickBg");
            App.game.guiMgr.UnRegisterEvent("PrivateChat_Close");
            App.game.guiMgr.UnRegisterEvent("Private_Submit");
            App.game.guiMgr.UnRegisterEvent("Private_Head");

            App.game.guiMgr.UnRegisterCloseEvent("PrivateChat");
        }

        /// <summary>
        /// The shared teardown for the background click, the close button and the manager's close
        /// event.
        /// </summary>
        private void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("PrivateChat");
            UnRegister();
            ChatFrame.curPrivateRoleId = -1;

            // The friend hint is only ever switched off here; if new private chats remain, it is
            // left as it is.
            if (ChatFrame.NewPrivateChatListIsNull())
            {
                App.game.localUserData.menuMgr.SpecialMenuHint("friend", false);
            }
        }

        #region Frame
        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        #endregion

        #region Callback

        private void PrivateChat_ClickBg(string msg)
        {
            CloseDialog();
        }

        private void PrivateChat_Close(string msg)
        {
            CloseDialog();
        }

        private void Private_Submit(string msg)
        {
            string str = PrivateChat.Instance.input.value;
            // The input box is emptied before the blank check, so whitespace-only text is cleared
            // from the box and nothing is sent.
            PrivateChat.Instance.input.value = string.Empty;
            // Trim is used only for this test; the message that is sent keeps its leading and
            // trailing spaces.
            if (string.IsNullOrEmpty(str.Trim()))
            {
                return;
            }
            // Only the filtered text reaches ChatFrame; the raw input is not passed on.
            str = CommonTools.TextFilter(str); 
            ChatFrame.AddPrivateChatMessage(str);
        }

        private void Private_Head(string msg)
        {
        }
        #endregion
        #endregion
    }
}
