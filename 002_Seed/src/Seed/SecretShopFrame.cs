/*
 * Registers, shows and closes the limited-time shop frame. Instance points at the frame only
 * between RegisterEvents and UnRegisteEvents.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The limited-time shop (view "SecretShop"). The main city closes it when its time runs out.
    /// </summary>
    class SecretShopFrame : GUIFrame
    {
        public static SecretShopFrame Instance = null;

        /// <summary>
        /// Register(true) both registers the frame and shows it.
        /// </summary>
        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<SecretShopFrame>("SecretShop");
            if (isShow)
            {
                App.game.guiMgr.ShowFrame("SecretShop", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("SecretShop", false);
        }

        public override void RegisterEvents()
        {
            // The close button and the frame's close event share one handler.
            Instance = this;
            App.game.guiMgr.RegisterEvent("SecretShop_Close", SecretShop_Close);
            App.game.guiMgr.RegisterCloseEvent("SecretShop", SecretShop_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("SecretShop_Close");
            App.game.guiMgr.UnRegisterCloseEvent("SecretShop");
        }

        /// <summary>
        /// Closes the view first, then unregisters the frame, which clears Instance.
        /// </summary>
        private void SecretShop_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("SecretShop");
            UnRegister();
        }
    }
}
