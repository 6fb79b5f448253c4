using UnityEngine;

namespace Seed
{
    /// <summary>
    /// A question with two buttons (view "SelectDialog"). The callback gets 1 for the first button
    /// (or the close event) and 2 for the second; it closes the dialog itself.
    /// </summary>
    class SelectDialogFrame : GUIFrame
    {
        public static SelectDialogFrame Instance = null;

        private SelectCallBack callBack = null;

        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<SelectDialogFrame>("SelectDialog");
            if (isShow)
            {
                App.game.guiMgr.ShowFrame("SelectDialog", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("SelectDialog", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("SelectDialog_Btn1", SelectDialog_Btn1);
            App.game.guiMgr.RegisterEvent("SelectDialog_Btn2", SelectDialog_Btn2);
            App.game.guiMgr.RegisterCloseEvent("SelectDialog", SelectDialog_Btn1);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("SelectDialog_Btn1");
            App.game.guiMgr.UnRegisterEvent("SelectDialog_Btn2");
            App.game.guiMgr.UnRegisterCloseEvent("SelectDialog");
        }

        /// <summary>
        /// Shows the dialog with its title, content and the texts of its two buttons.
        /// </summary>
        public static void SelectDisplay(string title, string content, string btn1, string btn2, SelectCallBack callBack)
        {
            Register(true);
            Instance.callBack = callBack;
            Instance.SetText("title", title);
            Instance.SetText("content", content);
            Instance.SetText("btn1/label", btn1);
            Instance.SetText("btn2/label", btn2);
        }

        private void SetText(string path, string text)
        {
            view.transform.FindChild(path).GetComponent<UILabel>().text = text;
        }

        private void SelectDialog_Btn1(string msg)
        {
            callBack(1);
        }

        private void SelectDialog_Btn2(string msg)
        {
            callBack(2);
        }
    }
}
