using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of the recharge events.
    /// </summary>
    public class MsgRechargeActivity
    {
        /// <summary>
        /// Registers the handlers of this module's replies with ClientNet; called once from
        /// NetMsg.RegisterAll at the start.
        /// </summary>
        public static void Register()
        {
            NetClient.Instance.Register(Cmd.RechargeActivity_ActivityShowReply, OnActivityShowReply);
        }

        public static gift.ActivityShowResponse lastActivityShow = null;

        /// <summary>
        /// The banner button of an event was pressed.
        /// </summary>
        public static void SendActivityBannerClick(gift.ActivitySubject subject)
        {
            NetClient.Instance.Send(Cmd.RechargeActivity_ActivityBannerClick, new gift.ActivityBannerClickRequest() { subject = subject });
        }

        /// <summary>
        /// The button of one reward tier was pressed.
        /// </summary>
        public static void SendActivityButtonClick(gift.ActivitySubject subject, int rewardId)
        {
            NetClient.Instance.Send(Cmd.RechargeActivity_ActivityButtonClick, new gift.ActivityButtonClickRequest() { subject = subject, reward_id = rewardId });
        }

        /// <summary>
        /// Asks for the event tabs; subject names the tab to show, or null.
        /// </summary>
        public static void SendActivityShow(gift.ActivitySubject subject)
        {
            NetClient.Instance.Send(Cmd.RechargeActivity_ActivityShow, new gift.ActivityShowRequest() { subject = subject });
        }

        private static void OnActivityShowReply(byte[] body)
        {
            gift.ActivityShowResponse msg = NetClient.Parse<gift.ActivityShowResponse>(body);
            lastActivityShow = msg;
            // The first reply opens the event window; later ones (a tab, a payment sync, the end of
            // the online-award countdown) refresh it.
            if (ActivityFrame.Instance == null)
            {
                ActivityFrame.Register();
                App.game.guiMgr.ShowFrame("Activity", false);
            }
            ActivityFrame.Instance.SetUIInfo(msg);
        }
    }
}
