namespace Seed
{
    /// <summary>
    /// The samsara tower (view "SamsaraTower"), shown by the tower's reply: a floor for each row of
    /// s_samsara_tower_floor, those below the player's floor climbed, the player's open and the rest
    /// locked, the character below the player's floor; a floor's tap enters that floor's battle.
    /// </summary>
    class SamsaraTowerFrame : GUIFrame
    {
        public static SamsaraTowerFrame Instance = null;

        private proto.samsara.GetSamsaraResponse tower;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<SamsaraTowerFrame>("SamsaraTower");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("SamsaraTower", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("SamasaraTower_ClickFloor", SamasaraTower_ClickFloor);
            App.game.guiMgr.RegisterEvent("SamsaraTower_Close", SamsaraTower_Close);
            App.game.guiMgr.RegisterCloseEvent("SamsaraTower", SamsaraTower_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("SamasaraTower_ClickFloor");
            App.game.guiMgr.UnRegisterEvent("SamsaraTower_Close");
            App.game.guiMgr.UnRegisterCloseEvent("SamsaraTower");
        }

        private void SamsaraTower_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("SamsaraTower");
            UnRegister();
        }

        public void Show(proto.samsara.GetSamsaraResponse msg)
        {
            tower = msg;
            for (int i = 1; i <= s_samsara_tower_floor.GetDataCount(); i++)
            {
                s_samsara_tower_floor.s_samsara_tower_floor_data floor = s_samsara_tower_floor.GetDataById(i);
                SamsaraTower.Instance.AddFloor(floor.id.ToString(), floor.bossIcon, i < msg.floor ? 2 : (i == msg.floor ? 1 : 0));
            }
            SamsaraTower.Instance.SetCharacterFloor(msg.floor - 1);
        }

        /// <summary>
        /// msg is the tapped floor's place in the tower (0 for its first floor); a locked floor,
        /// above the player's, enters nothing.
        /// </summary>
        private void SamasaraTower_ClickFloor(string msg)
        {
            if (int.Parse(msg) + 1 > tower.floor)
            {
                return;
            }
            SamsaraTower_Close(msg);
            MsgSamsara.EnterFloor(int.Parse(msg) + 1, tower.floor_reward, tower.last_hp);
        }
    }
}
