/*
 * Handles one equipment row in a vertical list. Setters fill the icon, name, quality background
 * and three star-tier sprites. A release that does not end a drag sends Equipment_ClickItem with
 * the row's Id. Drags set a flag and are forwarded to EquipmentItems.Instance, which scrolls the
 * list.
 */
using UnityEngine;
using Seed;

public class EquipmentItem : MonoBehaviour
{
    public int Id = -1;
    public DynamicTexture Icon;
    public UISprite bg;
    public UISprite[] starBg;
    public UILabel NameLab;
    public Transform tipTra;
    /// <summary>
    /// Set in OnDrag and cleared by the next OnPress, so the release after a drag never counts as a
    /// click. A press that arrives while the flag is set only clears it.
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


        // The gap between clicks is the static NGUICommonTools.sNextClickTime, which is shared
        // with the other slot types. A click here therefore also blocks their clicks for 0.3
        // seconds of real time.
        if (NGUICommonTools.sNextClickTime < UnityEngine.Time.realtimeSinceStartup)
        {
            Seed.App.game.guiMgr.sendEvnet("Equipment_ClickItem", Id.ToString());
            NGUICommonTools.sNextClickTime = UnityEngine.Time.realtimeSinceStartup + 0.3f;
        }

    }

    /// <summary>
    /// Bands of ten levels set how many of the three sprites use the plain name and how many use
    /// the _box name, moving from star through moon to sunfire. Example: 15 gives one star, 40
    /// gives three stars, 41 gives one moon, 95 gives three sunfire and 101 goes back to one
    /// sunfire. Levels under 11 give three boxes, and 111 or more change nothing. The mapping
    /// matches EquipmentDevourTag.SetStrengthTab.
    /// </summary>
    public void SetStarLevel(int lv)
    {
        if (lv < 11)
        {
            starBg[0].spriteName = "qianghua_star_box";
            starBg[1].spriteName = "qianghua_star_box";
            starBg[2].spriteName = "qianghua_star_box";
        }
        else if (lv < 21)
        {
            starBg[0].spriteName = "qianghua_star";
            starBg[1].spriteName = "qianghua_star_box";
            starBg[2].spriteName = "qianghua_star_box";
        }
        else if (lv < 31)
        {
            starBg[0].spriteName = "qianghua_star";
            starBg[1].spriteName = "qianghua_star";
            starBg[2].spriteName = "qianghua_star_box";
        }
        else if (lv < 41)
        {
            starBg[0].spriteName = "qianghua_star";
            starBg[1].spriteName = "qianghua_star";
            starBg[2].spriteName = "qianghua_star";
        }
        else if (lv < 51)
        {
            starBg[0].spriteName = "qianghua_moon";
            starBg[1].spriteName = "qianghua_moon_box";
            starBg[2].spriteName = "qianghua_moon_box";
        }
        else if (lv < 61)
        {
            starBg[0].spriteName = "qianghua_moon";
            starBg[1].spriteName = "qianghua_moon";
            starBg[2].spriteName = "qianghua_moon_box";
        }
        else if (lv < 71)
        {
            starBg[0].spriteName = "qianghua_moon";
            starBg[1].spriteName = "qianghua_moon";
            starBg[2].spriteName = "qianghua_moon";
        }
        else if (lv < 81)
        {
            starBg[0].spriteName = "qianghua_sunfire";
            starBg[1].spriteName = "qianghua_sunfire_box";
            starBg[2].spriteName = "qianghua_sunfire_box";
        }
        else if (lv < 91)
        {
            starBg[0].spriteName = "qianghua_sunfire";
            starBg[1].spriteName = "qianghua_sunfire";
            starBg[2].spriteName = "qianghua_sunfire_box";
        }
        else if (lv < 101)
        {
            starBg[0].spriteName = "qianghua_sunfire";
            starBg[1].spriteName = "qianghua_sunfire";
            starBg[2].spriteName = "qianghua_sunfire";
        }
        else if (lv < 111)
        {
            starBg[0].spriteName = "qianghua_sunfire";
            starBg[1].spriteName = "qianghua_sunfire_box";
            starBg[2].spriteName = "qianghua_sunfire_box";
        }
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
    /// 设置名字
    /// </summary>
    /// <param name="name"></param>
    public void SetName(string name)
    {
        NameLab.text = name;
    }
    /// <summary>
    /// 设置品质背景
    /// </summary>
    /// <param name="quality"></param>
    public void SetQuality(int quality)
    {
        
        string bgStr = "box1_bg";

        // Unknown quality values fall to the default and use box1_bg, the same as normal.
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
                bgStr = "box1_bg";
                break;
        }
        bg.spriteName = bgStr;
    }

    void OnDrag(Vector2 delta)
    {
        // The flag is set before forwarding, so OnPress ignores the release that closes this drag.
        isDrag = true;
        EquipmentItems.Instance.OnDrag(delta);
    }
}
