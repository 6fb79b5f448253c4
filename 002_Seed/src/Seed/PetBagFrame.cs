using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The pet bag tab of the pet window (view "PetBag"); the pet window shows it and closes it
    /// through PetBag_Close.
    /// </summary>
    class PetBagFrame : GUIFrame
    {
        public static PetBagFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetBagFrame>("PetBag");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PetBag", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
        }

        public void PetBag_Close()
        {
            App.game.guiMgr.CloseFrame("PetBag");
            UnRegister();
        }
    }
}
