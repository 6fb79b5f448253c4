/*
 * Builds and scrolls a horizontal row of diamond slots. CreateItems clones the template CopyItem
 * once per slot and lays the clones out FrameWidth apart. It then places the click effect on the
 * first slot and works out how far the row may slide. OnDrag, MoveLeft and MoveRight shift this
 * object's x between 0 and -rightLimitWidth and toggle the two edge effects. Slots reach the row
 * through the static Instance, which Awake sets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Seed;



public class EquipmentDiamondItems : MonoBehaviour {
    /// <summary>
    /// Holds the most recently awakened row, and the slots call OnDrag through it.
    /// </summary>
    public static EquipmentDiamondItems Instance = null;

    public GameObject CopyItem;
    /// <summary>
    /// 点击物品效果
    /// </summary>
    public GameObject mClickItemEffect;
    /// <summary>
    /// 物品列表
    /// </summary>
    public List<EquipmentDiamondItem> EquipmentDiamondItemsList = new List<EquipmentDiamondItem>();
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
        // Old slots are destroyed at once and the position is reset, so a rebuild starts with no
        // leftover children and with the row scrolled back to its start.
        ClearItems();
        transform.localPosition = Vector3.zero;
        for (int i = 0; i < count; i++)
        {
            GameObject newItem = UnityEngine.Object.Instantiate(CopyItem) as GameObject;
            newItem.transform.parent = CopyItem.transform.parent;
            // Clones need an explicit scale of one because the template is shrunk to zero after
            // the first build, and a clone copies that scale.
            newItem.transform.localScale = new Vector3(1, 1, 1);
            newItem.transform.localPosition = new Vector3(i * FrameWidth, 0, 0);

            EquipmentDiamondItem tempEquipmentDiamondItem = newItem.GetComponent<EquipmentDiamondItem>();
            tempEquipmentDiamondItem.Id = i;
            tempEquipmentDiamondItem.name = "item_" + i.ToString();
            EquipmentDiamondItemsList.Add(tempEquipmentDiamondItem);
        }

        if (EquipmentDiamondItemsList.Count > 0)
            SetClickItemEffect(EquipmentDiamondItemsList[0].transform.position);
        CopyItem.transform.localScale = Vector3.zero;

        // Only slots beyond the first five set the scroll range. Example: 8 slots at width 102
        // give (8 - 5) * 102 = 306, so x may go from 0 to -306. Five or fewer slots give zero,
        // which also makes OnDrag ignore every drag.
        rightLimitWidth = (EquipmentDiamondItemsList.Count - 5) * FrameWidth;
        if (rightLimitWidth <= 0)
        {
            rightLimitWidth = 0;
            rightEffect.SetActive(false); ;
        }
        else
        {
            rightEffect.SetActive(true);
        }
        // A rebuild starts at x = 0, where nothing lies to the left.
        leftEffect.SetActive(false);
    }

    /// <summary>
    /// 清除所有的钻石信息
    /// </summary>
    public void ClearDiamondsInfo()
    {
        // Hides the template, the click effect and both edge effects, but leaves the slots in
        // place.
        CopyItem.transform.localScale = Vector3.zero;
        mClickItemEffect.transform.localScale = Vector3.zero;
        rightEffect.SetActive(false);
        leftEffect.SetActive(false);
    }
    private void ClearItems()
    {
        for (int i = 0; i < EquipmentDiamondItemsList.Count; i++)
        {
            DestroyImmediate(EquipmentDiamondItemsList[i].gameObject);
        }
        EquipmentDiamondItemsList.Clear();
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
        SetClickItemEffect(EquipmentDiamondItemsList[index].transform.position);
    }

    public void OnDrag(Vector2 delta)
    {
        if (rightLimitWidth <= 0)
        {
            return;
        }
        // Horizontal moves of 5 or less per event are ignored. A negative x slides the row left
        // and a positive x slides it right.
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
        // Moving right always shows rightEffect, and leftEffect is hidden only once the clamp at x
        // = 0 is reached.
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
        // Clamps at the far end. Example: with a limit of 306, a move to -350 is set to -306 and
        // rightEffect is hidden.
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
        // Each click moves three slot widths, which is 306 units at the default width, and the
        // clamp still applies.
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
