/*
 * Is one row in the jewel equipment list. When the row is released without having been dragged, it
 * sends "Equip_Jewel_ClickItem" with its Id through the GUI manager. Clicks are throttled by a
 * timestamp shared in NGUICommonTools. Drags are forwarded to EquipJewelItems.Instance, which
 * scrolls the list. The remaining methods set the icon, name, tip marker, quality frame and star
 * icons.
 */
using UnityEngine;

public class EquipJewelItem : MonoBehaviour {
	/// <summary>
	/// Stays -1 until EquipJewelItems.CreateItems assigns the row's index, and that index is the
	/// value sent with the click event.
	/// </summary>
	public int Id = -1;

	public DynamicTexture Icon;
	public UISprite bg;
    public UISprite[] starBg;
	public UILabel NameLab;
    /// <summary>
    /// Set by OnDrag and consumed by the next OnPress.
    /// </summary>
    private bool isDrag = false;
    public Transform tipTra;
	
	void OnPress (bool pressed) {
		// The release that ends a drag is swallowed once and clears the flag, so scrolling the
		// list never counts as a click.
		if (isDrag)
        {
            isDrag = false;
            return;
        }

        // Only the release half of a press triggers the click.
        if (pressed)
        {            
            return;
        }

        // The throttle timestamp is shared by every item. A click at 5.0 s blocks further clicks
        // on any row until 5.3 s.
        if (NGUICommonTools.sNextClickTime < Time.realtimeSinceStartup)
        {
            Seed.App.game.guiMgr.sendEvnet("Equip_Jewel_ClickItem", Id.ToString());
            NGUICommonTools.sNextClickTime = Time.realtimeSinceStartup + 0.3f;
        }
        
	}

	/// <summary>
	/// Each band of ten levels lights one more icon: levels 1 to 10 show three empty stars, 11 to
	/// 20 one star, up to 31 to 40 three; moons and then sunfires follow the same way for 41 to 70
	/// and 71 to 100, and 101 to 110 light one sunfire. Levels of 111 or above leave the icons
	/// unchanged.
	/// </summary>
	public void SetStarLevel(int lv)
	{
        // Any level below 11, including 0 and negative values, shows three empty stars.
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
	
	public void SetIcon(string icon)
	{
		// DynamicTexture skips the reload when the name is unchanged.
		Icon.SetTexture(icon);
	}
	
	public void SetName(string name)
	{
		NameLab.text = name;
	}

    /// <summary>
    /// The tip is shown or hidden by scale; its object stays active either way.
    /// </summary>
    public void SetTip(bool hadTip)
    {
        if(hadTip)
        {
            tipTra.localScale = Vector3.one;
        }
        else
        {
            tipTra.localScale = Vector3.zero;
        }
    }
	
	//SetQuality
	public void SetQuality(int quality)
	{
		string q = "box1_bg";
		
		// Any quality value outside the six named cases falls back to box1_bg, the same frame as
		// normal.
		switch ((EquipmentCommon.EquipQuality_E)quality)
		{
		case EquipmentCommon.EquipQuality_E.normal:
			q = "box1_bg";
			break;
		case EquipmentCommon.EquipQuality_E.green:
			q = "box2_bg";
			break;
		case EquipmentCommon.EquipQuality_E.blue:
			q = "box3_bg";
			break;
		case EquipmentCommon.EquipQuality_E.purple:
			q = "box4_bg";
			break;
		case EquipmentCommon.EquipQuality_E.orange:
			q = "box5_bg";
			break;
		case EquipmentCommon.EquipQuality_E.yellow:
			q = "box6_bg";
			break;
		default:
			q = "box1_bg";
			break;
		}
		
		bg.spriteName = q;
	}

    /// <summary>
    /// Needs EquipJewelItems.Instance to exist. The flag set here makes the next OnPress ignore the
    /// release.
    /// </summary>
    private void OnDrag(Vector2 delta)
    {
        isDrag = true;        
		EquipJewelItems.Instance.OnDrag(delta);
    }
}
