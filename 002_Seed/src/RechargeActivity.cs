/*
 * Drives a recharge activity screen with two scrolling lists, tabs and gifts. Each list is rebuilt
 * by destroying its old clones, resetting its panel bottom and cloning a hidden template once per
 * entry. Tabs are placed 75 units apart and grow the panel after seven entries; gifts are 150
 * apart and grow it after two. The screen also fills the briefing, the countdown and a growth fund
 * popup, and keeps lblCurrentLeftTime pointing at the first gift's left-time label.
 */
using UnityEngine;
using System.Collections.Generic;

public class RechargeActivity : MonoBehaviour
{
    public static RechargeActivity instance;
    public GameObject tagCopyObj;
    public Transform tagTran;
    public UIPanelController tagPanelController;
    private List<GameObject> tagList = new List<GameObject>();
    public GameObject giftCopyObj;
    public Transform giftTran;
    public UIPanelController giftPanelController;
    private List<GameObject> giftList = new List<GameObject>();
    /// <summary>
    /// Returns the live list itself, so it changes with the next rebuild.
    /// </summary>
    public List<GameObject> GiftList
    {
        get
        {
            return giftList;
        }
    }
    public RechargeActivityBriefing briefing;
    public UILabel lblCurrentLeftTime;
    public Transform GrowthFundPopTra;
    public Transform GrowthTagCol;
    public RechargeActivityGrowthFund growthFundPop;

    private void DestoryTagDic()
    {
        for (int i = 0; i < tagList.Count; i++)
        {
            Destroy(tagList[i]);
        }
        tagList.Clear();
        // Cleared clones no longer count, so the scroll length starts over from zero.
        tagPanelController.bottom = 0;
    }
    private void DestoryGiftDic()
    {
        for (int i = 0; i < giftList.Count; i++)
        {
            Destroy(giftList[i]);
        }
        giftList.Clear();
        giftPanelController.bottom = 0;
    }

    void Awake()
    {
        instance = this;
        // Templates stay hidden at zero scale; the clones are set to scale one.
        tagCopyObj.transform.localScale = Vector3.zero;
        giftCopyObj.transform.localScale = Vector3.zero;
    }

    #region RechargeActivity update

    public void SetTagInfo(List<RechargeActivityUIInfo.TagInfo> list)
    {
        DestoryTagDic();
        for (int i = 0; i < list.Count; i++)
        {
            AddTagItem(list[i]);
        }
    }
    private void AddTagItem(RechargeActivityUIInfo.TagInfo info)
    {
        GameObject itemObj = (GameObject)Instantiate(tagCopyObj);
        itemObj.transform.parent = tagTran;
        itemObj.transform.localScale = Vector3.one;
        // Tabs are placed by their uiId rather than by list order; for example, uiId 3 goes at
        // -225.
        itemObj.transform.localPosition = new Vector3(0, -75 * info.uiId, 0);
        
        RechargeActivityTag item = itemObj.GetComponent<RechargeActivityTag>();
        item.SetInfo(info);

        tagList.Add(itemObj);

        if (tagList.Count > 7)
        {
            tagPanelController.bottom += 75;
        }
    }

    public void SetBriefing(RechargeActivityUIInfo.Briefing info)
    {
        briefing.SetInfo(info);
    }

    public void SetRewardInfo(List<RechargeActivityUIInfo.GiftInfo> list, bool resetPos)
    {
        DestoryGiftDic();
        // Stays null when the new list is empty, since only the gift at index 0 sets it again.
        lblCurrentLeftTime = null;

        if (resetPos)
        {
            giftTran.localPosition = Vector3.zero;
        }
        for (int i = 0; i < list.Count; i++)
        {
            // Unlike tabs, gifts use their list index both for their position and as giftId.
            AddGiftItem(list[i], i);
        }
    }
    private void AddGiftItem(RechargeActivityUIInfo.GiftInfo info, int giftId)
    {
        GameObject itemObj = (GameObject)Instantiate(giftCopyObj);
        itemObj.transform.parent = giftTran;
        itemObj.transform.localScale = Vector3.one;
        itemObj.transform.localPosition = new Vector3(0, -150 * giftId, 0);

        RechargeActivityGift item = itemObj.GetComponent<RechargeActivityGift>();
        item.SetInfo(info, giftId);

        giftList.Add(itemObj);

        // With five gifts, for example, the bottom grows by 150 three times, to 450.
        if (giftList.Count > 2)
        {
            giftPanelController.bottom += 150;
        }

        if (giftId == 0)
        {
            lblCurrentLeftTime = item.lblLeftTime;
        }
    }

    public void SetCountdown(string s)
    {
        briefing.countdownLab.text = s;
    }

    public void ShowGrowthFundPop(bool flag)
    {
        if (flag)
        {
            GrowthFundPopTra.localScale = Vector3.one;
            // GrowthFundPopTra and GrowthTagCol are always shown and hidden together.
            GrowthTagCol.localScale = Vector3.one;
        }
        else
        {
            GrowthFundPopTra.localScale = Vector3.zero;
            GrowthTagCol.localScale = Vector3.zero;
        }
    }
    public void SetGrowthFundPop(string c1, string uc1, bool completeFlag1, string c2, string uc2, bool completeFlag2)
    {
        ShowGrowthFundPop(true);

        growthFundPop.SetInfo(c1, uc1, completeFlag1, c2, uc2, completeFlag2);
    }
    #endregion RechargeActivity update
}
