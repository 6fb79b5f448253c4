/*
 * Shows one resource slot. SetBase fills the icon and background and shows or hides the fragment
 * and up markers. SetNumb sets the count text and shows the remove marker while the slot is
 * selected. SetButtonId tags both buttons with the slot index. Markers are hidden by zero scale
 * rather than by deactivating them, and drags over the slot are passed on to
 * EquipmentDevour.Instance.resItemPanelCol.
 */
using UnityEngine;
using Seed;
public class EquipmentDevourResItem : MonoBehaviour {
    public UISprite bgSpr;
    public DynamicTexture iconDy;
    public UILabel numbLab;
    public Transform removeTra;
    public NGUIButtonEvent selectEvent;
    public NGUIButtonEvent removeEvent;
    public Transform fragmentTra;
    public Transform upTra;
    public void SetBase(string icon, string bg, bool fragment, bool up)
    {
        iconDy.SetTexture(icon);
        bgSpr.spriteName = bg;
        if (fragment)
        {
            fragmentTra.localScale = Vector3.one;
        }
        else
        {
            fragmentTra.localScale = Vector3.zero;
        }
        if (up)
        {
            upTra.localScale = Vector3.one;
        }
        else
        {
            upTra.localScale = Vector3.zero;
        }
    }

    public void SetNumb(string numb, bool isSelect)
    {
        numbLab.text = numb;

        if (isSelect)
        {
            removeTra.localScale = Vector3.one;
        }
        else
        {
            removeTra.localScale = Vector3.zero;
        }
    }

    public void SetButtonId(int id)
    {
        // Both buttons carry the same index string, so a handler tells select from remove by which
        // event fired, not by the tag.
        selectEvent.Tag = id.ToString();
        removeEvent.Tag = id.ToString();
    }

    void OnDrag(Vector2 delta)
    {
        EquipmentDevour.Instance.resItemPanelCol.OnDrag(delta);
    }
}
