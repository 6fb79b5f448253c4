using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The top-up screen (view "Recharge"), shown by the first-recharge list's reply: a row for
    /// each s_recharge_info item and the vip progress to the next vip level (s_vip_info.value).
    /// </summary>
    class RechargeFrame : GUIFrame
    {
        public static RechargeFrame Instance = null;

        private const float RowHeight = 120;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<RechargeFrame>("Recharge");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Recharge", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Recharge_Close", Recharge_Close);
            App.game.guiMgr.RegisterCloseEvent("Recharge", Recharge_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Recharge_Close");
            App.game.guiMgr.UnRegisterCloseEvent("Recharge");
        }

        private void Recharge_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("Recharge");
            UnRegister();
        }

        /// <summary>
        /// An item whose first recharge is not made yet shows the first-recharge double, the others
        /// their extra diamonds.
        /// </summary>
        public void Show(proto.payment.FirstRechargeListResponse msg)
        {
            Recharge.Instance.ClearItems();
            for (int i = 0; i < s_recharge_info.GetDataCount(); i++)
            {
                s_recharge_info.s_recharge_info_data data = s_recharge_info.GetDataById(i + 1);
                bool first = !msg.first_recharge.Contains(data.id);
                Recharge.Instance.AddItem(data.id, new Vector3(0, -RowHeight * i, 0), first ? LOGOTYPE.DOUBLE : LOGOTYPE.NONE, data.icon, data.name,
                    data.cost.ToString(), string.Empty, first ? DESCTYPE.COINPACKAGE_FIRST : DESCTYPE.COINPACKAGE, data.extra, 0);
            }
            s_vip_info.s_vip_info_data next = s_vip_info.GetDataById(App.game.localUserData.Vip + 1);
            if (next != null)
            {
                Recharge.Instance.SetExp(msg.vip_exp, next.value);
                Recharge.Instance.SetNeedRechargeNum(next.value - msg.vip_exp);
            }
        }
    }
}
