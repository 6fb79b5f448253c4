/*
 * Drives the "PetSkillOpen" GUI frame. The static Register and UnRegister methods add the frame to
 * the GUI manager and remove it. RegisterEvents binds the frame's named GUI events to handlers and
 * publishes the live frame through the static Instance, and UnRegisteEvents undoes both. The
 * background click, the close button, the manager's close event and ResponseOpen all end the same
 * way: the frame is closed and then unregistered. Clicking the cost item shows tips for
 * mCostItemId, placed at the cost icon of PetSkillOpen.Instance.
 */
using UnityEngine;

namespace Seed
{
    class PetSkillOpenFrame : GUIFrame
    {
        #region Instance

        /// <summary>
        /// Set in RegisterEvents and cleared in UnRegisteEvents, so it is null whenever this
        /// frame's events are not bound; callers must check it before use.
        /// </summary>
        public static PetSkillOpenFrame Instance = null;
        #endregion

        #region Private Member

        private int skillIndex = 0;
        private bool isCanStudy = false;
        /// <summary>
        /// Item id handed to the tooltip manager when the cost item is clicked; it starts at 0.
        /// </summary>
        private int mCostItemId = 0;

        #endregion
        #region Regiest
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetSkillOpenFrame>("PetSkillOpen");
        }

        public static void UnRegister()
        {
            // Passes false here, as PetSkillUpFrame does; PetTapFrame passes true when it
            // unregisters its own frame.
            App.game.guiMgr.UnRegisterFrame("PetSkillOpen", false);
        }
        #endregion

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("PetSkillOpen_ClickBg", PetSkillOpen_ClickBg);
            App.game.guiMgr.RegisterEvent("PetSkillOpen_Close", PetSkillOpen_Close);
            App.game.guiMgr.RegisterEvent("PetSkillOpen_Open", PetSkillOpen_Open);
            App.game.guiMgr.RegisterEvent("PetSkillOpen_ClickItem", PetSkillOpen_ClickItem);

            // The manager's close event for this frame goes to the same handler as the close
            // button, so both paths run the same close-then-unregister teardown.
            App.game.guiMgr.RegisterCloseEvent("PetSkillOpen", PetSkillOpen_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;

            App.game.guiMgr.UnRegisterEvent("PetSkillOpen_ClickBg");
            App.game.guiMgr.UnRegisterEvent("PetSkillOpen_Close");
            App.game.guiMgr.UnRegisterEvent("PetSkillOpen_Open");
            App.game.guiMgr.UnRegisterEvent("PetSkillOpen_ClickItem");

            App.game.guiMgr.UnRegisterCloseEvent("PetSkillOpen");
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

        private void PetSkillOpen_ClickBg(string msg)
        {
            // Closing comes first and unregistering second, the same order used by every teardown
            // path in this frame.
            App.game.guiMgr.CloseFrame("PetSkillOpen");
            UnRegister();
        }

        private void PetSkillOpen_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("PetSkillOpen");
            UnRegister();
        }

        private void PetSkillOpen_Open(string msg)
        {
        }

        private void PetSkillOpen_ClickItem(string msg)
        {
            // The tip's position comes from the PetSkillOpen view singleton, so that view must
            // exist when this event fires; JustUseTips is the mode passed to the tips manager.
            ToolTipsMgr.Instance.CreateItemTips(mCostItemId, PetSkillOpen.Instance.CostIcon.transform.position, ToolTipsMgr.TipsMode.JustUseTips);
        }
        #endregion

        #region Method

        public void Init(int index)
        {
        }

        public void UpdateInfo()
        {
        }

        public void ResponseOpen()
        {
            // Handles the reply to an open request by closing the frame, the same way the close
            // handlers do.
            App.game.guiMgr.CloseFrame("PetSkillOpen");
            UnRegister();
        }
        #endregion
    }
}
