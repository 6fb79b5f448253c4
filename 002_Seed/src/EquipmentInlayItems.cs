/*
 * Builds a grid of inlay slots from the template CopyItem. Up to three slots go in a first column
 * and the rest in a second column FrameWidth to the right. The whole grid is then shifted right by
 * an amount chosen from the count, and the click effect is placed on the first slot. There is no
 * scrolling, and SetClickItemEffectByIndex moves the effect to a chosen slot by its world
 * position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Seed;



public class EquipmentInlayItems : MonoBehaviour
{
    public static EquipmentInlayItems Instance = null;

    public GameObject CopyItem;
    /// <summary>
    /// 点击物品效果
    /// </summary>
    public GameObject mClickItemEffect;
    /// <summary>
    /// 物品列表
    /// </summary>
    public List<EquipmentInlayItem> EquipmentInlayItemsList = new List<EquipmentInlayItem>();

    /// <summary>
    /// 物品单元宽度
    /// </summary>
    public float FrameWidth = 102;
    /// <summary>
    /// 物品单元高度
    /// </summary>
    public float FrameHeight = 80;


    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// 创建物品
    /// </summary>
    /// <param name="count"></param>
    public void CreateItems(int count)
    {
        // Old slots are destroyed at once and the position is reset before the offset below is
        // applied again.
        ClearItems();
        transform.localPosition = Vector3.zero;
        for (int i = 0; i < count; i++)
        {
            GameObject newItem = UnityEngine.Object.Instantiate(CopyItem) as GameObject;
            newItem.transform.parent = CopyItem.transform.parent;
            newItem.transform.localScale = new Vector3(1, 1, 1);
            // Indexes 0 to 2 fill the first column downward from y = 0, and index 3 and later
            // restart at y = 0 in the second column. Example: with the default sizes, index 4 goes
            // to (102, -80).
            if (i > 2)
            {
                newItem.transform.localPosition = new Vector3(FrameWidth, -(i - 3) * FrameHeight, 0);
            }
            else
            {
                newItem.transform.localPosition = new Vector3(0, -i * FrameHeight, 0);
            }
            

            EquipmentInlayItem tempEquipmentInlayItem = newItem.GetComponent<EquipmentInlayItem>();
            tempEquipmentInlayItem.Id = i;
            tempEquipmentInlayItem.name = "item_" + i.ToString();
            // Each new slot runs InitTip exactly once, here.
            tempEquipmentInlayItem.InitTip();
            EquipmentInlayItemsList.Add(tempEquipmentInlayItem);
        }
        if (count > 0)
        {
            mClickItemEffect.transform.localScale = Vector3.one;
            SetClickItemEffect(EquipmentInlayItemsList[0].transform.position);
            // The offset depends on the count: 1 gives x = 234, 2 gives 184, 3 gives 134, 4 gives
            // 92 and 5 gives 43. Six or more slots keep x = 0.
            if (count < 2)
            {
                transform.localPosition = new Vector3(234, 0, 0);
            }
            else if (count < 3)
            {
                transform.localPosition = new Vector3(184, 0, 0);
            }
            else if (count < 4)
            {
                transform.localPosition = new Vector3(134, 0, 0);
            }
            else if (count < 5)
            {
                transform.localPosition = new Vector3(92, 0, 0);
            }
            else if (count < 6)
            {
                transform.localPosition = new Vector3(43, 0, 0);
            }
        }
        else
        {
            // With no slots, the click effect is hidden by zero scale. The branch above restores
            // scale one when slots exist.
            mClickItemEffect.transform.localScale = Vector3.zero;
        }

        CopyItem.transform.localScale = Vector3.zero;
    }

    private void ClearItems()
    {
        for (int i = 0; i < EquipmentInlayItemsList.Count; i++)
        {
            DestroyImmediate(EquipmentInlayItemsList[i].gameObject);
        }
        EquipmentInlayItemsList.Clear();
    }

    /// <summary>
    /// 设置点击物品效果的位置
    /// </summary>
    /// <param name="pos"></param>
    public void SetClickItemEffect(Vector3 pos)
    {
        mClickItemEffect.transform.position = pos;
    }
    /// <summary>
    /// 根据索引设置点击物品时的特效
    /// </summary>
    /// <param name="index"></param>
    public void SetClickItemEffectByIndex(int index)
    {
        SetClickItemEffect(EquipmentInlayItemsList[index].transform.position);
    }
}
