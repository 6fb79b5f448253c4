using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of payment.
    /// </summary>
    public class MsgPayment
    {
        /// <summary>
        /// Registers the handlers of this module's replies with ClientNet; called once from
        /// NetMsg.RegisterAll at the start.
        /// </summary>
        public static void Register()
        {
            NetClient.Instance.Register(Cmd.Payment_FirstRechargeListReply, OnFirstRechargeListReply);
        }

        private static Action syncLab = null;

        /// <summary>
        /// Adds a callback run when the payment state the labels show has changed.
        /// </summary>
        public static void RegisterSyncLab(Action callback)
        {
            syncLab -= callback;
            syncLab += callback;
        }

        public static void UnRegisterSyncLab(Action callback)
        {
            syncLab -= callback;
        }

        /// <summary>
        /// Asks for the first-recharge list; its reply shows the top-up screen and runs the
        /// sync-lab callbacks.
        /// </summary>
        public static void RequestFirstRechargeList()
        {
            NetClient.Instance.Send(Cmd.Payment_FirstRechargeList, new core.Empty());
        }

        private static void OnFirstRechargeListReply(byte[] body)
        {
            RechargeFrame.Register();
            App.game.guiMgr.ShowFrame("Recharge", false);
            RechargeFrame.Instance.Show(NetClient.Parse<proto.payment.FirstRechargeListResponse>(body));
            if (syncLab != null)
            {
                syncLab();
            }
        }
    }
}
