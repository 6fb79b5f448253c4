using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The bag screen; its tabs are the item kinds. Item rows are copies of item laid downward
    /// offsetPos apart, each showing the item's icon and count in its children icon and num; a
    /// row's button tag is the item id.
    /// </summary>
    public class Bag : MonoBehaviour
    {
        public static Bag Instance = null;

        public UITapGroup tapGroup;
        public GameObject item;
        public int offsetPos = 100;

        private List<GameObject> rows = new List<GameObject>();

        void Awake()
        {
            Instance = this;
            // The template is hidden by scale so it stays available for copying.
            item.transform.localScale = Vector3.zero;
        }

        void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public void ShowItems(List<BagInfo> items)
        {
            for (int i = 0; i < rows.Count; i++)
            {
                Destroy(rows[i]);
            }
            rows.Clear();
            foreach (BagInfo info in items)
            {
                GameObject row = Instantiate(item) as GameObject;
                row.transform.parent = item.transform.parent;
                row.transform.localScale = Vector3.one;
                row.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y - offsetPos * rows.Count, 0f);
                s_item_info.s_item_info_data data = s_item_info.GetDataById(info.itemId);
                row.transform.FindChild("icon").GetComponent<DynamicTexture>().SetTexture(data == null ? string.Empty : data.icon);
                row.transform.FindChild("num").GetComponent<UILabel>().text = info.itemNum.ToString();
                row.GetComponent<NGUIButtonEvent>().Tag = info.itemId.ToString();
                rows.Add(row);
            }
        }
    }
}
