using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The pet degrade tab of the pet window (view "PetDegrade"); the pet window shows and closes
    /// it.
    /// </summary>
    class PetDegradeFrame : GUIFrame
    {
        public static PetDegradeFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetDegradeFrame>("PetDegrade");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PetDegrade", false);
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
