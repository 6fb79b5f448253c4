using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The pet defend tab of the pet window (view "PetDefend"). ReturnCount counts the pages opened
    /// over the defend book: the window's back button goes back to the book while it is above zero.
    /// </summary>
    class PetDefendFrame : GUIFrame
    {
        public static PetDefendFrame Instance = null;
        public int ReturnCount = 0;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetDefendFrame>("PetDefend");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PetDefend", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
        }

        /// <summary>
        /// Goes back to the defend book.
        /// </summary>
        public void ShowBook()
        {
            Debuger.Log("PetDefend show book");
        }

        public void PetDefend_Close()
        {
            App.game.guiMgr.CloseFrame("PetDefend");
            UnRegister();
        }
    }
}
