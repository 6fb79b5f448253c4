/*
 * Fills one reward slot inside a gift card, or hides it at zero scale when the slot is inactive.
 */
using UnityEngine;

public class RechargeActivityGiftItem : MonoBehaviour
{
    public UISprite bgSpr;
    public DynamicTexture iconSpr;
    public UILabel nameLab;
    public UILabel numbLab;
    public NGUIButtonEvent buttonEvent;

    public void SetInfo(RechargeActivityUIInfo.ItemInfo info, int giftId, int gItemId)
    {
        if (!info.isActive)
        {
            transform.localScale = Vector3.zero;
            return;
        }
        transform.localScale = Vector3.one;
        bgSpr.spriteName = info.bgName;
        iconSpr.SetTexture(info.iconName);
        nameLab.text = info.itemName;
        numbLab.text = info.numb.ToString();
        // The tag packs four values in the order itemId, giftId, slot index, itemType, for example
        // "1001,2,0,3".
        buttonEvent.Tag = info.itemId.ToString() + "," + giftId.ToString() + "," + gItemId.ToString() + "," + info.itemType.ToString();
    }

    void OnDrag(Vector2 delta)
    {
        // Passes drags on to the gift list's panel, so drags that start on a slot reach that
        // panel.
        RechargeActivity.instance.giftPanelController.OnDrag(delta);
    }
}
