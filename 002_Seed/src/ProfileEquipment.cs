/*
 * Clones six equipment cells into a two-column, three-row grid under the template's parent and
 * collects their scripts in EquipmentItems. Each cell's button Tag holds its slot index from 0 to
 * 5. The template is hidden only after cloning, and Instance exposes the component.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProfileEquipment : MonoBehaviour
{
    /// <summary>
    /// 复制的属性项
    /// </summary>
    public GameObject CopyItem;
    /// <summary>
    /// 属性项列表
    /// </summary>
    public List<ProfileEquipmentItem> EquipmentItems = new List<ProfileEquipmentItem>();
    /// <summary>
    /// 属性的宽度
    /// </summary>
    public float FrameWidth = 100f;
    /// <summary>
    /// 属性的高度
    /// </summary>
    public float FrameHeight = 50f;

    public static ProfileEquipment Instance = null;

    void Awake()
    {
        Instance = this;
        for (int i = 0; i <= 5; i++)
        {
            GameObject item = Instantiate(CopyItem) as GameObject;
            item.transform.parent = CopyItem.transform.parent;
            item.transform.localScale = new Vector3(1, 1, 1);
            item.GetComponent<NGUIButtonEvent>().Tag = i.ToString();
            float offsetX = -FrameWidth;
            if (i % 2 == 1)
                offsetX = FrameWidth;
            // For i = 3: the odd index puts x at +100, and row 1 gives y -50 - 40 = -90.
            float offsetY = -FrameHeight * (i / 2) - 40f;
            item.transform.localPosition = new Vector3(offsetX, offsetY, 0);
            ProfileEquipmentItem script = item.GetComponent<ProfileEquipmentItem>();
            EquipmentItems.Add(script);
        }
        CopyItem.transform.localScale = Vector3.zero;
    }
}
