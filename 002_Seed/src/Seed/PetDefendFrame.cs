using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The pet defend tab of the pet window (view "PetDefend"): the defend book lists the defend
    /// pages (s_pos_open_info), each locked below its level; an open page shows the pets that may
    /// defend it. ReturnCount counts the pages opened over the defend book: the window's back
    /// button goes back to the book while it is above zero.
    /// </summary>
    class PetDefendFrame : GUIFrame
    {
        public static PetDefendFrame Instance = null;
        public int ReturnCount = 0;

        private List<s_pos_open_info.s_pos_open_info_data> pages = new List<s_pos_open_info.s_pos_open_info_data>();

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetDefendFrame>("PetDefend");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PetDefend", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("PetDefend_ClickBook", PetDefend_ClickBook);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("PetDefend_ClickBook");
        }

        public override void Start()
        {
            base.Start();
            pages = s_pos_open_info.GetDataByQuery(new string[0], new string[0], new string[0],
                new string[] { "pageid" }, new string[] { "ASC" });
            if (pages.Count > 0)
            {
                DefendBookItems.Instance.CreateItems(pages.Count);
            }
            for (int i = 0; i < pages.Count; i++)
            {
                DefendBookItem item = DefendBookItems.Instance.GetPetDefendBookItem(i);
                item.SetName(App.game.multiLangMgr.GetText(pages[i].pagetext));
                // No pet defends the page yet: the empty icon shows the defend mark.
                item.SetIcon(string.Empty);
                item.SetIconBorder(CommonTools.GetItemQualityBg(1));
                item.SetLock(pages[i].level > App.game.localUserData.Level);
                item.SetLockInfo(App.game.multiLangMgr.GetText("level_open_lock", new string[] { pages[i].level.ToString() }));
            }
            ShowBook();
        }

        /// <summary>
        /// Goes back to the defend book.
        /// </summary>
        public void ShowBook()
        {
            view.transform.Find("bookTran").localScale = Vector3.one;
            view.transform.Find("petsTran").localScale = Vector3.zero;
        }

        public void PetDefend_Close()
        {
            App.game.guiMgr.CloseFrame("PetDefend");
            UnRegister();
        }

        /// <summary>
        /// msg is the page's row in the book. A locked page tells its level; an open one shows the
        /// pets over the book.
        /// </summary>
        private void PetDefend_ClickBook(string msg)
        {
            int index = int.Parse(msg);
            if (pages[index].level > App.game.localUserData.Level)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText("level_open_lock", new string[] { pages[index].level.ToString() }));
                return;
            }
            DefendBookItems.Instance.SetClickItemEffectByIndex(index);
            view.transform.Find("bookTran").localScale = Vector3.zero;
            Transform petsTran = view.transform.Find("petsTran");
            petsTran.localScale = Vector3.one;
            petsTran.GetComponentInChildren<PetItemsDefendControl>().CreatePetDefendItems(PetMgr.Instance.GetPetCount());
            ReturnCount = 1;
        }
    }
}
