/*
 * Builds and scrolls a horizontal row of jewel slots the same way EquipmentDiamondItems does.
 * CreateItems clones CopyItem once per slot, FrameWidth apart, and sets the scroll range from the
 * count. OnDrag, MoveLeft and MoveRight keep x between 0 and -rightLimitWidth and toggle the edge
 * effects. Unlike the diamond row, it shows or hides the click effect itself depending on whether
 * any slots exist.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Seed;



public class EquipmentJewelItems : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. Slots forward drags through it, so it points at the last row to awaken.
    /// </summary>
    public static EquipmentJewelItems Instance = null;

    public GameObject CopyItem;
    /// <summary>
    /// 点击物品效果
    /// </summary>
    public GameObject mClickItemEffect;
    /// <summary>
    /// 物品列表
    /// </summary>
    public List<EquipmentJewelItem> EquipmentJewelItemsList = new List<EquipmentJewelItem>();
    /// <summary>
    /// 滑动区域向右可移动的宽度
    /// </summary>
    float rightLimitWidth;

    /// <summary>
    /// 物品单元宽度
    /// </summary>
    public float FrameWidth = 102;
    public GameObject rightEffect;
    public GameObject leftEffect;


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
        // Destroys the previous slots immediately and resets x to 0 before building.
        ClearItems();
        transform.localPosition = Vector3.zero;
        for (int i = 0; i < count; i++)
        {
            GameObject newItem = UnityEngine.Object.Instantiate(CopyItem) as GameObject;
            newItem.transform.parent = CopyItem.transform.parent;
            // Scale is set explicitly because the template is shrunk to zero at the end of each
            // build, and a clone would copy that scale.
            newItem.transform.localScale = new Vector3(1, 1, 1);
            newItem.transform.localPosition = new Vector3(i * FrameWidth, 0, 0);

            EquipmentJewelItem tempEquipmentJewelItem = newItem.GetComponent<EquipmentJewelItem>();
            tempEquipmentJewelItem.Id = i;
            tempEquipmentJewelItem.name = "item_" + i.ToString();
            EquipmentJewelItemsList.Add(tempEquipmentJewelItem);
        }

        if (count > 0)
        {
            mClickItemEffect.transform.localScale = Vector3.one;
            SetClickItemEffect(EquipmentJewelItemsList[0].transform.position);

            // Example: 7 slots at width 102 give (7 - 5) * 102 = 204, so the row may slide to x =
            // -204. Five or fewer slots give zero, which turns off dragging in OnDrag.
            rightLimitWidth = (EquipmentJewelItemsList.Count - 5) * FrameWidth;
            if (rightLimitWidth <= 0)
            {
                rightLimitWidth = 0;
                rightEffect.SetActive(false);
            }
            else
            {
                rightEffect.SetActive(true);
            }
        }
        else
        {
            // With no slots, both the click effect and the right edge effect are hidden.
            mClickItemEffect.transform.localScale = Vector3.zero;
            rightEffect.SetActive(false);
        }
        CopyItem.transform.localScale = Vector3.zero;

        leftEffect.SetActive(false);
    }

    private void ClearItems()
    {
        for (int i = 0; i < EquipmentJewelItemsList.Count; i++)
        {
            DestroyImmediate(EquipmentJewelItemsList[i].gameObject);
        }
        EquipmentJewelItemsList.Clear();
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
        SetClickItemEffect(EquipmentJewelItemsList[index].transform.position);
    }

    public void OnDrag(Vector2 delta)
    {
        if (rightLimitWidth <= 0)
        {
            return;
        }
        // Only moves larger than 5 units per event scroll the row, and the sign of x picks the
        // direction.
        if (Mathf.Abs(delta.x) > 5.0f)
        {
            if (delta.x < 0)
            {
                MoveLeft(delta.x);
            }
            else
            {
                MoveRight(delta.x);
            }
        }
    }
    /// <summary>
    /// 向右拖动
    /// </summary>
    /// <param name="deltaVal"></param>
    public void MoveRight(float deltaVal)
    {
        rightEffect.SetActive(true);
        Vector3 temp = transform.localPosition;
        temp.x += deltaVal;
        if (temp.x > 0)
        {
            temp.x = 0;
            leftEffect.SetActive(false);
        }
        transform.localPosition = temp;
    }
    /// <summary>
    /// 向左拖动
    /// </summary>
    /// <param name="deltaVal"></param>
    public void MoveLeft(float deltaVal)
    {
        leftEffect.SetActive(true);
        Vector3 temp = transform.localPosition;
        temp.x += deltaVal;
        // Example: with a range of 204, a slide past -204 stops there and hides rightEffect,
        // because the right end has been reached.
        if (temp.x < -rightLimitWidth)
        {
            temp.x = -rightLimitWidth;
            rightEffect.SetActive(false);
        }
        transform.localPosition = temp;
    }
    /// <summary>
    /// 左边点击的时候，往左动
    /// </summary>
    public void ClickMoveLeft()
    {
        // Each click slides the row three slot widths, which is 306 units at the default width,
        // and the clamp still applies.
        MoveLeft(-3 * FrameWidth);
    }
    /// <summary>
    /// 右边点击的时候，往右动
    /// </summary>
    public void ClickMoveRight()
    {
        MoveRight(3 * FrameWidth);
    }
}
