/*
 * Drives the "PetSkillUp" GUI frame in the same pattern as the skill-open frame. The static
 * Register and UnRegister methods add the frame to the GUI manager and remove it. RegisterEvents
 * binds three named events plus the manager's close event and publishes the static Instance.
 * UnRegisteEvents undoes each binding and clears Instance. The background click, the close button
 * and the manager's close event all close the frame and then unregister it.
 */
using UnityEngine;

namespace Seed
{
    class PetSkillUpFrame : GUIFrame
    {
        #region Instance

        /// <summary>
        /// Non-null only between RegisterEvents and UnRegisteEvents, so outside code must
        /// null-check it before calling Init, UpdateInfo or ResponseUp.
        /// </summary>
        public static PetSkillUpFrame Instance = null;
        #endregion

        #region Private Member

        private int skillIndex = 0;
        private bool hasEnoughMoney = false;
        private bool hasEnoughEssence = false;
        #endregion
        #region Regiest
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetSkillUpFrame>("PetSkillUp");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PetSkillUp", false);
        }
        #endregion

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("PetSkillUp_ClickBg", PetSkillUp_ClickBg);
            App.game.guiMgr.RegisterEvent("PetSkillUp_Close", PetSkillUp_Close);
            App.game.guiMgr.RegisterEvent("PetSkillUp_Up", PetSkillUp_Up);

            // Routing the manager's close event to the close-button handler makes both paths run
            // the same teardown.
            App.game.guiMgr.RegisterCloseEvent("PetSkillUp", PetSkillUp_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;

            // Each name unbound here matches one bound in RegisterEvents; a new event added there
            // needs a matching line here, or its handler stays bound after the frame goes away.
            App.game.guiMgr.UnRegisterEvent("PetSkillUp_ClickBg");
            App.game.guiMgr.UnRegisterEvent("PetSkillUp_Close");
            App.game.guiMgr.UnRegisterEvent("PetSkillUp_Up");

            App.game.guiMgr.UnRegisterCloseEvent("PetSkillUp");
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

        private void PetSkillUp_ClickBg(string msg)
        {
            // The frame is closed first and then removed from the manager, the same order as the
            // close button.
            App.game.guiMgr.CloseFrame("PetSkillUp");
            UnRegister();
        }

        private void PetSkillUp_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("PetSkillUp");
            UnRegister();
        }

        private void PetSkillUp_Up(string msg)
        {
        }
        #endregion

        #region Method

        public void Init(int index)
        {
        }

        public void UpdateInfo()
        {
        }

        public void ResponseUp()
        {
        }
        #endregion
    }
}
