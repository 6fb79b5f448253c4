/*
 * Binds the item tips popup "ToolTips" to this frame class; Register can show it at once, and both
 * the ToolTips_Close message and the view's close event go to tooltips_close, which closes the
 * view and unregisters it.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The item tips popup (view "ToolTips"); tooltips_close closes it, as its close button does.
    /// </summary>
    class ToolTipsFrame : GUIFrame
    {
        public static ToolTipsFrame Instance = null;

        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<ToolTipsFrame>("ToolTips");
            // With the default false the popup is only registered, and the caller shows it later.
            if (isShow)
            {
                App.game.guiMgr.ShowFrame("ToolTips", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("ToolTips", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("ToolTips_Close", tooltips_close);
            App.game.guiMgr.RegisterCloseEvent("ToolTips", tooltips_close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("ToolTips_Close");
            App.game.guiMgr.UnRegisterCloseEvent("ToolTips");
        }

        /// <summary>
        /// Public, so code holding Instance can close the popup directly.
        /// </summary>
        public void tooltips_close(string msg)
        {
            App.game.guiMgr.CloseFrame("ToolTips");
            UnRegister();
        }
    }
}
