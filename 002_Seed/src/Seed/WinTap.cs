using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// A window with a column of tabs down its side. Tabs are copies of tapItem laid downward
    /// offsetPos apart in winTapItems; about VisibleTabs fit in view and the rest scroll. Parts of
    /// a tab are shown and hidden by scale.
    /// </summary>
    public class WinTap : MonoBehaviour
    {
        public static WinTap Instance = null;

        public WinTapItems winTapItems;
        public UIWinTapItem tapItem;
        public int offsetPos = 100;

        private const float VisibleTabs = 5f;
        private List<UIWinTapItem> items = new List<UIWinTapItem>();

        void Awake()
        {
            Instance = this;
            // The template is hidden by scale so it stays available for copying.
            tapItem.transform.localScale = Vector3.zero;
        }

        void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        /// <summary>
        /// Replaces the tabs with count new ones.
        /// </summary>
        public void CreateItem(int count)
        {
            for (int i = 0; i < items.Count; i++)
            {
                Destroy(items[i].gameObject);
            }
            items.Clear();
            for (int i = 0; i < count; i++)
            {
                GameObject go = Instantiate(tapItem.gameObject) as GameObject;
                go.transform.parent = tapItem.transform.parent;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = new Vector3(tapItem.transform.localPosition.x, tapItem.transform.localPosition.y - offsetPos * i, 0f);
                items.Add(go.GetComponent<UIWinTapItem>());
            }
            winTapItems.PanelCtrl.bottom = (count - VisibleTabs) * offsetPos;
            if (winTapItems.PanelCtrl.bottom < 0f)
            {
                winTapItems.PanelCtrl.bottom = 0f;
            }
        }

        public UIWinTapItem GetTapItem(int index)
        {
            return items[index];
        }

        /// <summary>
        /// Marks the tab at index as the active one and clears the mark on the others.
        /// </summary>
        public void OnActive(int index)
        {
            for (int i = 0; i < items.Count; i++)
            {
                items[i].activeTran.localScale = i == index ? Vector3.one : Vector3.zero;
            }
        }

        /// <summary>
        /// The tab's button sends eventName. level is the level the tab opens at, which the lock
        /// text already shows.
        /// </summary>
        public void SetTapItemInfo(int index, string eventName, string text, string icon, int level)
        {
            UIWinTapItem item = items[index];
            item.button.EventName = eventName;
            item.label.text = text;
            item.icon.spriteName = icon;
        }

        /// <summary>
        /// A locked tab shows its lock with the text and does not respond to clicks.
        /// </summary>
        public void SetLock(int index, bool locked, string text)
        {
            UIWinTapItem item = items[index];
            item.lockTran.localScale = locked ? Vector3.one : Vector3.zero;
            item.lockLab.text = text;
            item.button.ButtonEnable = !locked;
        }

        public void SetEffect(int index, bool show)
        {
            items[index].effect.localScale = show ? Vector3.one : Vector3.zero;
        }
    }
}
