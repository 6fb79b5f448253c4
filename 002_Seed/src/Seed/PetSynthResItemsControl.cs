using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The scrolling list of pieces in the synthesis screen: copies of synthResItem laid downward
    /// offsetPos apart, and the mark on the chosen one.
    /// </summary>
    public class PetSynthResItemsControl : MonoBehaviour
    {
        public GameObject synthResItem;
        public UIPanelController PanelCol;
        public Transform effectTran;
        public int offsetPos = 110;

        private List<GameObject> items = new List<GameObject>();

        /// <summary>
        /// Previous items are destroyed first. About 3.2 rows fit in view; the scroll range is the
        /// rest.
        /// </summary>
        public void CreateItems(int count)
        {
            ClearItems();
            for (int i = 0; i < count; ++i)
            {
                GameObject item = Instantiate(synthResItem) as GameObject;
                item.transform.parent = synthResItem.transform.parent;
                item.transform.localPosition = new Vector3(synthResItem.transform.localPosition.x, synthResItem.transform.localPosition.y - offsetPos * i, 0f);
                item.transform.localScale = Vector3.one;
                item.GetComponent<NGUIButtonEvent>().Tag = i.ToString();
                item.name = synthResItem.name + i.ToString();
                items.Add(item);
            }
            synthResItem.transform.localScale = Vector3.zero;
            PanelCol.bottom = (items.Count - 3.2f) * offsetPos;
            if (PanelCol.bottom < 0f)
            {
                PanelCol.bottom = 0f;
            }
        }

        public PetSynthResItem GetEquipItem(int index)
        {
            return items[index].GetComponent<PetSynthResItem>();
        }

        /// <summary>
        /// -1 hides the mark; any other value must be an item's index.
        /// </summary>
        public void SetClickEffect(int index)
        {
            if (index == -1)
            {
                effectTran.localScale = Vector3.zero;
                return;
            }
            effectTran.localScale = Vector3.one;
            effectTran.position = items[index].transform.position;
        }

        private void ClearItems()
        {
            for (int i = 0; i < items.Count; ++i)
            {
                Destroy(items[i]);
            }
            items.Clear();
        }
    }
}
