/*
 * Handles one jewel slot in a horizontal list, with the same press, drag and setter behaviour as
 * the diamond slot. A release that does not end a drag sends Equipment_ClickJewelItem with the
 * slot's Id. Drags set a flag and go to EquipmentJewelItems.Instance.
 */
using UnityEngine;
using Seed;

public class EquipmentJewelItem : MonoBehaviour
{
    public int Id = -1;
    public int itemId = -1;
    public DynamicTexture Icon;
    public UISprite qualityBg;
    public UILabel NumberLab;

    /// <summary>
    /// Set by OnDrag. The next OnPress clears it and returns, so the release that ends a drag is
    /// not counted as a click.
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

        // Clicks are throttled by the static NGUICommonTools.sNextClickTime, which is shared with
        // the other slot types. Each click pushes it 0.3 seconds of real time ahead.
        if (NGUICommonTools.sNextClickTime < UnityEngine.Time.realtimeSinceStartup)
        {
            Seed.App.game.guiMgr.sendEvnet("Equipment_ClickJewelItem", Id.ToString());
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
        // Unrecognised quality values keep the initial box1_bg.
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
        EquipmentJewelItems.Instance.OnDrag(delta);
    }
}
