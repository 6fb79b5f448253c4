using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The crossing-gate map (view "Pass"), opened on the cross gate reply: a cell a map cell, a
    /// stage or a chest; a tap on the one reached asks to enter it.
    /// </summary>
    class PassFrame : GUIFrame
    {
        public static PassFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PassFrame>("Pass");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Pass", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Pass_ClickItem", Pass_ClickItem);
            App.game.guiMgr.RegisterEvent("Pass_Close", Pass_Close);
            App.game.guiMgr.RegisterCloseEvent("Pass", Pass_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Pass_ClickItem");
            App.game.guiMgr.UnRegisterEvent("Pass_Close");
            App.game.guiMgr.UnRegisterCloseEvent("Pass");
        }

        /// <summary>
        /// Cell i shows map cell i + 1 at its coordinate ("x,y"): passed before the one reached,
        /// locked after it.
        /// </summary>
        public void SetMap(int curId)
        {
            PassMapItem[] cells = Pass.Instance.mapPanelCol.trans.GetComponentsInChildren<PassMapItem>(true);
            for (int i = 0; i < cells.Length; i++)
            {
                s_pass_mapinfo_info.s_pass_mapinfo_info_data data = s_pass_mapinfo_info.GetDataById(i + 1);
                string[] pos = data.coordinate.Split(',');
                cells[i].transform.localPosition = new Vector3(float.Parse(pos[0]), float.Parse(pos[1]), 0);
                if (data.box == 1)
                {
                    cells[i].SetBox(data.id < curId, data.id > curId);
                }
                else
                {
                    cells[i].SetPass(data.id < curId, data.id > curId, data.icon);
                }
            }
        }

        /// <summary>
        /// Tag "1" is the cell that can be entered.
        /// </summary>
        private void Pass_ClickItem(string msg)
        {
            if (msg == "1")
            {
                MsgPass.SendChallenge();
                UnRegister();
            }
        }

        private void Pass_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("Pass");
            UnRegister();
        }
    }
}
