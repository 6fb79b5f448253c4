using System;
using System.Collections.Generic;
using UnityEngine;
using Seed;



/// <summary>
/// Vertical equipment list that scrolls upward from y 0 to the top limit.
/// </summary>
public class EquipmentItems : MonoBehaviour
{
    public static EquipmentItems Instance = null;

    public GameObject CopyItem;
    /// <summary>
    /// 点击物品效果
    /// </summary>
    public GameObject mClickItemEffect;
    /// <summary>
    /// 物品列表
    /// </summary>
    public List<EquipmentItem> EquipmentItemsList = new List<EquipmentItem>();
    /// <summary>
    /// 滑动区域顶端的y值
    /// </summary>
    float topLimitHeight;

    /// <summary>
    /// 物品单元高度
    /// </summary>
    public float FrameHeight = 105;
    public GameObject bottomEffect;

    public bool CanDrag = true;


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
        // Existing cells are not cleared first, so a second call appends below the old cells and
        // numbers the new ones from 0 again.
        for (int i = 0; i < count; i++)
        {
            GameObject newItem = UnityEngine.Object.Instantiate(CopyItem) as GameObject;
            newItem.transform.parent = CopyItem.transform.parent;
            newItem.transform.localScale = new Vector3(1, 1, 1);
            newItem.transform.localPosition = new Vector3(0, -i * FrameHeight, 0);

            EquipmentItem tempEquipmentItem = newItem.GetComponent<EquipmentItem>();
            tempEquipmentItem.Id = i;
            tempEquipmentItem.name = "item_" + i.ToString();
            EquipmentItemsList.Add(tempEquipmentItem);
        }

        // The click effect starts on the first item when there is one.
        if (EquipmentItemsList.Count > 0)
        {
            SetClickItemEffect(EquipmentItemsList[0].transform.position);
        }
        CopyItem.transform.localScale = Vector3.zero;

        // Five rows are visible; below five items the limit stays at the start position.
        topLimitHeight = Mathf.Max(0, (EquipmentItemsList.Count - 5) * FrameHeight);
        bottomEffect.SetActive(true);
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
        SetClickItemEffect(EquipmentItemsList[index].transform.position);
    }

    /// <summary>
    /// 拖动滑动区域
    /// </summary>
    public void OnDrag(Vector2 delta)
    {
        // Movements of 5 units or less are ignored, as is all dragging while CanDrag is false.
        if (!CanDrag)
        {
            return;
        }

        if (Mathf.Abs(delta.y) > 5.0f)
        {
            if (delta.y < 0)
            {
                MoveBottom(delta.y);
            }
            else
            {
                MoveTop(delta.y);
            }            
        }
    }
    /// <summary>
    /// 往下移动滚动
    /// </summary>
    /// <param name="deltaVal"></param>
    public void MoveBottom(float deltaVal)
    {
        // Moving back down leaves content below, so the bottom arrow is shown again.
        bottomEffect.SetActive(true);
        Vector3 temp = transform.localPosition;
        temp.y += deltaVal;
        if (temp.y < 0)
        {
            temp.y = 0;
        }
        transform.localPosition = temp;
    }
    /// <summary>
    /// 往上移动滚动
    /// </summary>
    /// <param name="deltaVal"></param>
    public void MoveTop(float deltaVal)
    {
        Vector3 temp = transform.localPosition;
        temp.y += deltaVal;
        // Reaching the top limit means the last row is in view, so the arrow is hidden.
        if (temp.y > topLimitHeight)
        {
            temp.y = topLimitHeight;
            bottomEffect.SetActive(false);
        }
        transform.localPosition = temp;
    }
    /// <summary>
    /// 点击的时候，往上动
    /// </summary>
    public void ClickMoveTop()
    {
        // The arrow tap advances three rows, still clamped.
        MoveTop(3 * FrameHeight);
    }
}
