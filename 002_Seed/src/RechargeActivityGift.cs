/*
 * Fills one gift card of a recharge activity: the title; the receive, received and cannot-receive
 * marks; a purchase block with a price and an optional purchase count; the item slots; the
 * warning; and the remaining time. Both buttons carry the gift's eventId in their Tag.
 */
using UnityEngine;

public class RechargeActivityGift : MonoBehaviour
{
    public UILabel titleLab;
    public UISprite titleBgSpr;
    public Transform receiveTra;
    public NGUIButtonEvent receiveEvent;
    public Transform receiveYetTra;
    public Transform cantRechargeTra;
    public Transform purchaseTra;
    public Transform purchaseTimesTra;
    public NGUIButtonEvent purchaseEvent;
    public UILabel priceLab;
    public UILabel purchaseTimesLab;
    public UILabel warningLab;
    public UILabel lblLeftTime;
    public RechargeActivityGiftItem[] item = new RechargeActivityGiftItem[4];

    public void SetInfo(RechargeActivityUIInfo.GiftInfo info, int giftId)
    {
        titleLab.text = info.title;
        // The title background follows the label width: a 120 wide label gives a 170 wide sprite.
        titleBgSpr.width = titleLab.width + 50;
        // The three marks are set independently, so more than one can show at once.
        if (info.receive)
        {
            receiveTra.localScale = Vector3.one;
        }
        else
        {
            receiveTra.localScale = Vector3.zero;
        }
        if (info.receiveYet)
        {
            receiveYetTra.localScale = Vector3.one;
        }
        else
        {
            receiveYetTra.localScale = Vector3.zero;
        }
        if (info.cantReceive)
        {
            cantRechargeTra.localScale = Vector3.one;
        }
        else
        {
            cantRechargeTra.localScale = Vector3.zero;
        }
        if (info.purchase)
        {
            purchaseTra.localScale = Vector3.one;
            priceLab.text = info.price.ToString();
            if (info.purchaseTimeFlag)
            {
                purchaseTimesTra.localScale = Vector3.one;
                purchaseTimesLab.text = info.purchaseTime;
            }
            else
            {
                purchaseTimesTra.localScale = Vector3.zero;
            }
        }
        else
        {
            purchaseTra.localScale = Vector3.zero;
        }

        // info.item must have at least as many entries as the slot array, which the field
        // initializer sets to four, or the indexing throws.
        for (int i = 0; i < item.Length; i++)
        {
            item[i].SetInfo(info.item[i], giftId, i);
        }
        receiveEvent.Tag = info.eventId.ToString();
        purchaseEvent.Tag = info.eventId.ToString();

        warningLab.text = info.warning;

        // Only a non-empty string shows the label; an empty one hides it.
        if (info.leftTime != string.Empty)
        {
            lblLeftTime.transform.localScale = Vector3.one;
            lblLeftTime.text = info.leftTime;
        }
        else
        {
            lblLeftTime.transform.localScale = Vector3.zero;
        }
    }
}
