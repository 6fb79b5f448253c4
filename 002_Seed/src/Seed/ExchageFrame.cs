/*
 * Registers the exchange leaderboard under UIName.Exchange, and while registered binds both its
 * close button and the view's own close to Exchange_Close, which closes the view and unregisters
 * the frame.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The exchange leaderboard (view "Exchange"); the caller shows it, fills rankItems and hands
    /// it to the view.
    /// </summary>
    class ExchageFrame : GUIFrame
    {
        public static ExchageFrame Instance = null;
        /// <summary>
        /// Its inner rankItems list is not made here, so the caller sets it before the view reads
        /// its Count.
        /// </summary>
        public ExchangeView.ExchangeRank rankItems = new ExchangeView.ExchangeRank();

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<ExchageFrame>(UIName.Exchange);
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame(UIName.Exchange, false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Exchange_Close", Exchange_Close);
            App.game.guiMgr.RegisterCloseEvent(UIName.Exchange, Exchange_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Exchange_Close");
            App.game.guiMgr.UnRegisterCloseEvent(UIName.Exchange);
        }

        /// <summary>
        /// Runs for the close button and for the view's own close alike.
        /// </summary>
        private void Exchange_Close(string msg)
        {
            App.game.guiMgr.CloseFrame(UIName.Exchange);
            UnRegister();
        }
    }
}
