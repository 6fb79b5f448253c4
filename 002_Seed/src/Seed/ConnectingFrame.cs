using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The waiting screen while the game waits for the server (view "Connecting"): StartConnect
    /// shows it and EndConnect takes it away.
    /// </summary>
    class ConnectingFrame : GUIFrame
    {
        public static ConnectingFrame Instance = null;

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Connecting", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
        }

        public static void StartConnect(string msg)
        {
            App.game.guiMgr.RegisterFrame<ConnectingFrame>("Connecting");
            App.game.guiMgr.ShowFrame("Connecting", false);
            Debuger.Log("Connecting " + msg);
        }

        public static void EndConnect()
        {
            App.game.guiMgr.CloseFrame("Connecting");
            UnRegister();
        }
    }
}
