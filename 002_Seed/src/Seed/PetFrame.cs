using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The pet tab of the pet window (view "Pet"). ReturnCount counts the pages opened over the pet
    /// list: the window's back button goes back one page while it is above zero.
    /// </summary>
    class PetFrame : GUIFrame
    {
        public static PetFrame Instance = null;
        public int ReturnCount = 0;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetFrame>("Pet");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Pet", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
        }

        public void OpenPetInfo()
        {
            Debuger.Log("Pet open info");
        }

        public void OpenCulture()
        {
            Debuger.Log("Pet open culture");
        }

        public void UpdatePetListInfo()
        {
            Debuger.Log("Pet update list, return count " + ReturnCount);
        }

        /// <summary>
        /// Called when a promotion is done, to show the pet's new values.
        /// </summary>
        public void PromoteRefreshInfo()
        {
            Debuger.Log("Pet refresh after promote");
        }

        public void Pet_Close()
        {
            App.game.guiMgr.CloseFrame("Pet");
            UnRegister();
        }
    }
}
