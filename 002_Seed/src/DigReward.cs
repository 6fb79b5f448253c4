/*
 * Fills one reward tile and stores the item id and type, joined as "id,type", in the button tag
 * for click handling. The fragment marker is shown or hidden by scale.
 */
using UnityEngine;

public class DigReward : MonoBehaviour
{
    public UISprite bgSpr;
    public DynamicTexture iconSpr;
    public UILabel numbLab;
    public UILabel nameLab;
    public Transform fragmentTra;
    public NGUIButtonEvent buttonEvent;

    public void SetInfo(string icon, string bg, string name, int numb, bool fragment, int itemId,int itemType)
    {
        iconSpr.SetTexture(icon);
        bgSpr.spriteName = bg;
        nameLab.text = name;
        numbLab.text = numb.ToString();
        buttonEvent.Tag = itemId.ToString() + "," + itemType;
        if (fragment)
        {
            fragmentTra.localScale = Vector3.one;
        }
        else
        {
            fragmentTra.localScale = Vector3.zero;
        }
    }
}
