/*
 * Registers a GUI frame under the key "AwardTip" with the game's GUI manager and exposes the live
 * frame through a static Instance while its events are registered. Both the "AwardTip_Close" event
 * and the frame's close event go to one handler, which closes the frame and then unregisters it.
 */
using UnityEngine;

namespace Seed
{
    class AwardTipFrame : GUIFrame
    {
        public AwardTipFrame()
        {
        }

        static public AwardTipFrame Instance = null;

        new static public void Register()
        {
            App.game.guiMgr.RegisterFrame<AwardTipFrame>("AwardTip");
        }

        new static public void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("AwardTip", false);
        }
        public override void RegisterEvents()
        {
            // Instance stays non-null only between this call and UnRegisteEvents.
            Instance = this;
            App.game.guiMgr.RegisterEvent("AwardTip_Close", this.AwardTip_Close);
            App.game.guiMgr.RegisterCloseEvent("AwardTip", this.AwardTip_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("AwardTip_Close");
            App.game.guiMgr.UnRegisterCloseEvent("AwardTip");
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        /// <summary>
        /// Handles both registered close paths; msg is ignored.
        /// </summary>
        private void AwardTip_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("AwardTip");
            UnRegister();
        }
    }
}
