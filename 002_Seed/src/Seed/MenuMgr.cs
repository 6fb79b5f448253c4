using System;
using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// The main-city menu: the buttons it holds and the hint (red dot) each button shows.
    /// </summary>
    public class MenuMgr
    {
        private Dictionary<string, int> menuInfoNum = new Dictionary<string, int>();
        private Dictionary<string, bool> specialHint = new Dictionary<string, bool>();

        /// <summary>
        /// Sets the number the menu button shows as its hint; 0 clears the hint.
        /// </summary>
        public void SetMenuInfoNum(string name, int num)
        {
            menuInfoNum[name] = num;
            Debuger.Log("menu " + name + " hint " + num);
        }

        /// <summary>
        /// The button is gone from the menu: its hints are dropped.
        /// </summary>
        public void RemoveMenuList(string name)
        {
            menuInfoNum.Remove(name);
            specialHint.Remove(name);
            Debuger.Log("menu " + name + " removed");
        }

        /// <summary>
        /// Shows or hides the button's special hint (e.g. an unread private chat on "friend").
        /// </summary>
        public void SpecialMenuHint(string name, bool show)
        {
            specialHint[name] = show;
            Debuger.Log("menu " + name + " special hint " + show);
        }
    }
}
