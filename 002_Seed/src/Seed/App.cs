using System;
using ClientNet;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The game's root: Main forwards the engine's lifecycle to it, and every script reaches the
    /// managers through App.game.
    /// </summary>
    public class App
    {
        private static App instance = null;
        public static App Instance
        {
            get { return instance; }
        }

        public static Game game = null;

        public static void Create()
        {
            instance = new App();
            game = new Game();
        }

        public void Start()
        {
            Debuger.Log("App start");
            game.dataBaseMgr.Open();
            NetMsg.RegisterAll();
            NetClient.Instance.Connect(SysDef.GAME_SERVER_IP, SysDef.GAME_SERVER_IP_PORT);
            // The log of an earlier run is uploaded to the game server once the game has started.
            Main.Instance.BeginPostLog();
            // The login is not in the tree; the start stands in for it: the player's own data is
            // asked for, and the city's first entry asks for its menu and activities.
            MsgProfile.SendOwnData();
            MainCityFuncFrame.NeedInit = true;
            game.sceneMgr.enterScene(new NpcSceneState("maincity", game.sceneMgr));
        }

        public void Update()
        {
            NetClient.Instance.Dispatch();
            game.timeMgr.Update();
            game.sceneMgr.Update();
            game.guiMgr.Update();
        }

        public void FixedUpdate()
        {
        }

        public void LateUpdate()
        {
        }

        public void OnGUI()
        {
        }

        public void Pause(bool flag)
        {
            Debuger.Log("App pause " + flag);
            game.timeMgr.Pause(flag);
        }

        public void Shutdown()
        {
            Debuger.Log("App shutdown");
            NetClient.Instance.Close();
            Log.Instance.UnRegisterLog();
        }
    }
}
