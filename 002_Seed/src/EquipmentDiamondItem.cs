/*
 * Handles one diamond slot in a horizontal list. Its setters fill the icon, quality background and
 * count. A release that does not end a drag sends Equipment_ClickDiamondItem with the slot's Id.
 * Drags set a flag and are passed to EquipmentDiamondItems.Instance, which scrolls the list.
 */
using UnityEngine;
using Seed;

public class EquipmentDiamondItem : MonoBehaviour
{
    public int Id = -1;
    public DynamicTexture Icon;
    public UISprite qualityBg;
    public UILabel NumberLab;

    /// <summary>
    /// Set by OnDrag, so the release that ends a drag is swallowed instead of counting as a click.
    /// </summary>
    bool isDrag = false;

    void OnPress(bool pressed)
    {
        if (isDrag)
        {
            isDrag = false;
            return;
        }
        if (pressed)
        {
            return;
        }

        // NGUICommonTools.sNextClickTime is shared static state, so a click sent by this slot or
        // by any of the other slot types blocks further clicks for 0.3 seconds of real time.
        if (NGUICommonTools.sNextClickTime < UnityEngine.Time.realtimeSinceStartup)
        {
            Seed.App.game.guiMgr.sendEvnet("Equipment_ClickDiamondItem", Id.ToString());
            NGUICommonTools.sNextClickTime = UnityEngine.Time.realtimeSinceStartup + 0.3f;
        }
    }
    /// <summary>
    /// 设置品质
    /// </summary>
    /// <param name="quality"></param>
    public void SetQuality(int quality)
    {
        string bgStr = "box1_bg";
        // Values outside the listed qualities keep box1_bg.
        switch ((EquipmentCommon.EquipQuality_E)quality)
        {
            case EquipmentCommon.EquipQuality_E.normal:
                bgStr = "box1_bg";
                break;
            case EquipmentCommon.EquipQuality_E.green:
                bgStr = "box2_bg";
                break;
            case EquipmentCommon.EquipQuality_E.blue:
                bgStr = "box3_bg";
                break;
            case EquipmentCommon.EquipQuality_E.purple:
                bgStr = "box4_bg";
                break;
            case EquipmentCommon.EquipQuality_E.orange:
                bgStr = "box5_bg";
                break;
            case EquipmentCommon.EquipQuality_E.yellow:
                bgStr = "box6_bg";
                break;
            default:
                break;
        }

        qualityBg.spriteName = bgStr;
    }
    /// <summary>
    /// 设置图标
    /// </summary>
    /// <param name="icon"></param>
    public void SetIcon(string icon)
    {
        Icon.SetTexture(icon);
    }
    /// <summary>
    /// 设置数量
    /// </summary>
    /// <param name="num"></param>
    public void SetNum(int num)
    {
        NumberLab.text = num.ToString();
    }



    void OnDrag(Vector2 delta)
    {
        isDrag = true;
        EquipmentDiamondItems.Instance.OnDrag(delta);
    }
}
