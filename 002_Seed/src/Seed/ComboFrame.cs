/*
 * Registers the battle combo counter with the GUI manager under "Combo" and can show it at once.
 * It handles no events and only holds itself in Instance while registered. Battle scenes
 * unregister it when they are left.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The battle combo counter (view "Combo").
    /// </summary>
    class ComboFrame : GUIFrame
    {
        public static ComboFrame Instance = null;

        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<ComboFrame>("Combo");
            if (isShow)
            {
                App.game.guiMgr.ShowFrame("Combo", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Combo", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
        }
    }
}
