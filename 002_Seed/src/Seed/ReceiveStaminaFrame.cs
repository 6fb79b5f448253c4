using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The popup to receive free stamina (view "ReceiveStamina"). Register sets Instance, so the
    /// caller can call Show right after it.
    /// </summary>
    class ReceiveStaminaFrame : GUIFrame
    {
        public static ReceiveStaminaFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<ReceiveStaminaFrame>("ReceiveStamina");
            Instance = App.game.guiMgr.getFrame("ReceiveStamina") as ReceiveStaminaFrame;
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("ReceiveStamina", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("ReceiveStamina_Close", ReceiveStamina_Close);
            App.game.guiMgr.RegisterCloseEvent("ReceiveStamina", ReceiveStamina_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("ReceiveStamina_Close");
            App.game.guiMgr.UnRegisterCloseEvent("ReceiveStamina");
        }

        private void ReceiveStamina_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("ReceiveStamina");
            UnRegister();
        }

        /// <summary>
        /// Shows the popup with the player's stamina: with the gift's time when isObjectTime,
        /// otherwise with the periods it is given in (config gift_stamina_time / gift_stamina_period).
        /// </summary>
        public void Show(bool isObjectTime)
        {
            App.game.guiMgr.ShowFrame("ReceiveStamina", false);
            ReceiveStamina.Instance.SetStaminaValue(App.game.localUserData.Stamina, isObjectTime);
            if (isObjectTime)
            {
                ReceiveStamina.Instance.SetTime(SysDef.GetConfig("gift_stamina_time"));
            }
            else
            {
                ReceiveStamina.Instance.SetPeriod(SysDef.GetConfig("gift_stamina_period"));
            }
        }
    }
}
