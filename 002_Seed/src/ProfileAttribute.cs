/*
 * Fills a two-column grid of eight attribute cells when the component wakes, cloning a hidden
 * template under the template's own parent. The cells' scripts go into Attributes in creation
 * order. A static Instance gives other code access to them.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProfileAttribute : MonoBehaviour
{
    /// <summary>
    /// 复制的属性项
    /// </summary>
    public GameObject CopyItem;

    public UILabel attributetitle;
    /// <summary>
    /// 属性项列表
    /// </summary>
    public List<ProfileAttributeItem> Attributes = new List<ProfileAttributeItem>();

    /// <summary>
    /// 特殊属性
    /// </summary>
    public UILabel[] SpecialAttributes = new UILabel[3];

    /// <summary>
    /// 属性的高度
    /// </summary>
    public float FrameHeight = 50f;

    public static ProfileAttribute Instance = null;

    private void Awake()
    {
        Instance=this;
        // Hidden before cloning, so each clone copies the zero scale and needs it reset to one.
        CopyItem.transform.localScale = Vector3.zero;
        for (int i = 0; i < 8; i++)
        {
            GameObject item = Instantiate(CopyItem) as GameObject;
            item.transform.parent = CopyItem.transform.parent;
            item.transform.localScale = new Vector3(1, 1, 1);
            float offsetX = -125;
            if (i % 2 == 1)
                offsetX = 50;
            // i / 2 is integer division, giving the row. For i = 5 the odd index picks x 50, and
            // row 2 gives y -100 with FrameHeight 50.
            float offsetY = -FrameHeight * (i / 2);
            item.transform.localPosition = new Vector3(offsetX, offsetY, 0);
            ProfileAttributeItem script = item.GetComponent<ProfileAttributeItem>();
            Attributes.Add(script);
        }
    }
}
