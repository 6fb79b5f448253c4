/*
 * Drives a profile panel. It keeps a static Instance that title tag rows call back into, builds
 * clothing and weapon fashion lists by cloning hidden template rows, and builds the title lists.
 * Each fashion id gets a pair of clones, a main row and a hidden time row, stored at the same
 * index of two parallel lists. Later calls find them again by a linear search on id, so the Update
 * methods do nothing until the matching Add call has run. Most objects are shown or hidden by
 * setting local scale to one or zero, while fashion rows use SetActive. Scroll ranges grow by
 * raising a UIPanelController's bottom as rows are added.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using ClientNet;

public class Profile : MonoBehaviour
{
    /// <summary>
    /// 模型
    /// </summary>
    public Transform Model;
    /// <summary>
    /// UI属性名称显示
    /// </summary>
    public UILabel NickName;

    public UILabel Level;
    public UILabel Career;
    public UILabel League;
    public UILabel Pet;
    public UILabel Exp;
    public UILabel VIPLevel;
    public UILabel[] SpecialAttribute = new UILabel[6];

    public UITapGroup tapGroup;
    public Transform VIP;

    public UILabel titleLab;
    public DynamicTexture titleSpr;

    public UILabel BattleScore_PVP_Wintimes;
    public UILabel BattleScore_PVP_Losetimes;
    public UILabel BattleScore_Arrested_Rate;
    public UILabel BattleScore_SinglePVE_Stars;
    public UILabel BattleScore_Tower_Tallest;
    public UILabel BattleScore_TheEndBattle_Tallest;
    public GameObject battleobj;

    public UILabel UserId;

    public Transform Trans_Basic;
    public Transform Trans_BattleReport;
    public Transform Trans_Information;
    public Transform Trans_Background;
    public Transform Trans_Group;
    public Transform Trans_CloseButton;
    public UISprite Background;
    public Transform Trans_OtherInformation;
    public Transform Trans_AddFriendButton;
    public Transform Trans_DelFriendButton;
    public Transform Trans_FashionItems;
    public Transform Trans_wFashionItems;

    public UILabel FightingCapacity;

    /// <summary>
    /// Set in Awake; ProfileTitleTagItem.OnClick reaches the panel through it, so it must be
    /// assigned before any tag is clicked, and the last Profile to wake owns it.
    /// </summary>
    public static Profile Instance = null;

    public GameObject CopyFashionItem;
    public GameObject CopyFashionTimeItem;

    public GameObject wCopyFashionItem;
    public GameObject wCopyFashionTimeItem;

    /// <summary>
    /// FashionItemlist and FashionTimeList are filled together by AddFashionItem, so index i in
    /// both belongs to the same fashion id; the two w-lists pair the same way for weapons.
    /// </summary>
    private List<FashionItem> FashionItemlist = new List<FashionItem>();
    private List<FashionTimeItem> FashionTimeList = new List<FashionTimeItem>();

    private List<FashionItem> wFashionItemlist = new List<FashionItem>();
    private List<FashionTimeItem> wFashionTimeList = new List<FashionTimeItem>();

    public UIPanelController uiPanelController;
    public UIPanelController wPanelController;

    /// <summary>
    /// Templates are hidden with zero scale rather than deactivated, so every clone copies that
    /// scale and the Add methods must reset it to one. The other-user block stays hidden until
    /// IsOtherUser runs.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        Trans_OtherInformation.localScale = Vector3.zero;
        CopyFashionItem.transform.localScale = Vector3.zero;
        CopyFashionTimeItem.transform.localScale = Vector3.zero;
        wCopyFashionItem.transform.localScale = Vector3.zero;
        wCopyFashionTimeItem.transform.localScale = Vector3.zero;
    }
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// 判断是否是他人
    /// </summary>
    public void IsOtherUser(bool isfriend = false)
    {
        // Switches the layout for viewing someone else. Sizes and positions change relative to
        // their current values, so each call applies the shrink and shift again.
        Trans_Basic.localPosition = new Vector3(0, 0, 0);
        Trans_BattleReport.localScale = Vector3.zero;
        Trans_Information.localScale = Vector3.zero;
        Trans_Group.localScale = Vector3.zero;

        UISprite bgSprite = Trans_Background.GetComponentInChildren<UISprite>();
        // Integer halving: a 801-wide background becomes 400.
        bgSprite.width /= 2;

        UISprite titlebgsprite = titleBgLeft.GetComponent<UISprite>();
        // Left title background loses a third of its width and moves right by the same amount:
        // width 300 gives 100, so x rises by 100 and width drops to 200.
        int spriteWidth = titlebgsprite.width / 3;
        Vector3 pos = titleBgLeft.localPosition;
        pos.x += spriteWidth;
        titleBgLeft.localPosition = pos;
        titlebgsprite.width -= spriteWidth;

        titlebgsprite = titleBgRight.GetComponent<UISprite>();
        spriteWidth = titlebgsprite.width  / 3;
        pos = titleBgRight.localPosition;
        // The right side moves left by only half the removed width: width 300 removes 100 and
        // shifts x by 50, since 100 / 2 is integer division.
        pos.x -= spriteWidth / 2;
        titleBgRight.localPosition = pos;
        titlebgsprite.width -= spriteWidth;

        // Only x is forced; y and z keep their current values.
        Trans_CloseButton.localPosition = new Vector3(193, Trans_CloseButton.localPosition.y, Trans_CloseButton.localPosition.z);
        Trans_OtherInformation.localScale = new Vector3(1, 1, 1);
        //AddFriend
        if (isfriend)
        {
            // Only one friend button is hidden; the other keeps whatever scale it already had.
            Trans_AddFriendButton.localScale = Vector3.zero;
        }
        else
        {
            Trans_DelFriendButton.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// Creates a main row and a time row for one clothing fashion and tags both with its id. Rows
    /// stack downward 130 units apart from the template's position, e.g. the third call (curCount
    /// 2) places both rows 260 below their templates. State 0 shows the try object, 1 the take-on
    /// button, 2 the take-off button; any other value leaves the template's active flags unchanged.
    /// No check stops a second row with the same id, and later lookups find only the first.
    /// </summary>
    public void AddFashionItem(int fashionid, int itemid, int state, int count, string fashionname, string fashionicon,
        string itemicon, string day, string day2, string strtime, string prop1, string prop2, string prop3, string strname, string money, string moneyicon)
    {
        // Read before the Add calls below, so the first row sits at offset 0.
        int curCount = FashionItemlist.Count;

        GameObject item = Instantiate(CopyFashionItem) as GameObject;
        item.transform.parent = Trans_FashionItems;
        item.transform.localScale = new Vector3(1, 1, 1);
        item.transform.localPosition = new Vector3(CopyFashionItem.transform.localPosition.x, -130 * curCount + 
            CopyFashionItem.transform.localPosition.y, 0);

        GameObject timeitem = Instantiate(CopyFashionTimeItem) as GameObject;
        timeitem.transform.parent = Trans_FashionItems;
        timeitem.transform.localScale = new Vector3(1, 1, 1);
        timeitem.transform.localPosition = new Vector3(CopyFashionTimeItem.transform.localPosition.x, -130 * curCount +
            CopyFashionTimeItem.transform.localPosition.y, 0);

        FashionItem fitem = item.GetComponent<FashionItem>();
        fitem.type = 1;
        fitem.id = fashionid;
        fitem.fashionname.text = fashionname;
        fitem.prop1.text = prop1;
        fitem.prop2.text = prop2;
        fitem.prop3.text = prop3;
        fitem.money.text = money;
        fitem.moneyicon.SetTexture(moneyicon);
        fitem.prop1.pivot = UIWidget.Pivot.Left;
        fitem.prop2.pivot = UIWidget.Pivot.Left;
        fitem.prop3.pivot = UIWidget.Pivot.Left;
		fitem.icon.SetTexture(fashionicon);

        if (state == 0)
        {
            fitem.tryobj.SetActive(true);
            fitem.takeonbutton.gameObject.SetActive(false);
            fitem.takeoffbutton.gameObject.SetActive(false);
        }
        else if (state == 1)
        {
            fitem.tryobj.SetActive(false);
            fitem.takeonbutton.gameObject.SetActive(true);
            fitem.takeoffbutton.gameObject.SetActive(false);
        }
        else if (state == 2)
        {
            fitem.tryobj.SetActive(false);
            fitem.takeonbutton.gameObject.SetActive(false);
            fitem.takeoffbutton.gameObject.SetActive(true);
        }
        // includeInactive is true so buttons on hidden children also get the id as their Tag,
        // which lets click handlers tell which row was pressed.
        NGUIButtonEvent[] eves = item.GetComponentsInChildren<NGUIButtonEvent>(true);

        for (int i = 0; i < eves.Length; i++)
        {
            eves[i].Tag = fashionid.ToString();
        }

        FashionTimeItem fitemtime = timeitem.GetComponent<FashionTimeItem>();
        fitemtime.type = 1;
        fitemtime.id = fashionid;
        fitemtime.itemid = itemid;
		fitemtime.icon.SetTexture(itemicon);
        fitemtime.day1.text = day;
        fitemtime.day2.text = day2;
        fitemtime.count.text = count.ToString();
        fitemtime.time.text = strtime;
        fitemtime.itemname.text = strname;
		fitemtime.forever.gameObject.SetActive(false);

        NGUIButtonEvent[] eves2 = timeitem.GetComponentsInChildren<NGUIButtonEvent>(true);

        for (int i = 0; i < eves2.Length; i++)
        {
            eves2[i].Tag = fashionid.ToString();
        }

        // The time row starts inactive; UpdateFashionUIState swaps it with the main row.
        timeitem.gameObject.SetActive(false);

        FashionItemlist.Add(fitem);
        FashionTimeList.Add(fitemtime);

        // The first three rows need no extra scroll room; each later row adds 130 to the bottom,
        // so five rows raise it by 260 in total.
        if (FashionItemlist.Count > 3)
        {
            uiPanelController.bottom += 130;
        }
    }

    /// <summary>
    /// Same as AddFashionItem but for weapons: type 2, the w-templates and w-lists,
    /// Trans_wFashionItems as parent and wPanelController for scroll room.
    /// </summary>
    public void AddFashionWeaponItem(int fashionid, int itemid, int state, int count, string fashionname, string fashionicon, 
        string itemicon, string day, string day2, string strtime, string prop1, string prop2, string prop3, string strname, string money, string moneyicon)
    {
        int curCount = wFashionItemlist.Count;

        GameObject item = Instantiate(wCopyFashionItem) as GameObject;
        item.transform.parent = Trans_wFashionItems;
        item.transform.localScale = new Vector3(1, 1, 1);
        item.transform.localPosition = new Vector3(wCopyFashionItem.transform.localPosition.x, -130 * curCount +
            wCopyFashionItem.transform.localPosition.y, 0);

        GameObject timeitem = Instantiate(wCopyFashionTimeItem) as GameObject;
        timeitem.transform.parent = Trans_wFashionItems;
        timeitem.transform.localScale = new Vector3(1, 1, 1);
        timeitem.transform.localPosition = new Vector3(wCopyFashionTimeItem.transform.localPosition.x, -130 * curCount +
            wCopyFashionTimeItem.transform.localPosition.y, 0);

        FashionItem fitem = item.GetComponent<FashionItem>();
        fitem.type = 2;
        fitem.id = fashionid;
        fitem.fashionname.text = fashionname;
        fitem.prop1.text = prop1;
        fitem.prop2.text = prop2;
        fitem.prop3.text = prop3;
        fitem.money.text = money;
        fitem.moneyicon.SetTexture(moneyicon);

        fitem.prop1.pivot = UIWidget.Pivot.Left;
        fitem.prop2.pivot = UIWidget.Pivot.Left;
        fitem.prop3.pivot = UIWidget.Pivot.Left;
        fitem.icon.SetTexture(fashionicon);

        if (state == 0)
        {
            fitem.tryobj.SetActive(true);
            fitem.takeonbutton.gameObject.SetActive(false);
            fitem.takeoffbutton.gameObject.SetActive(false);
        }
        else if (state == 1)
        {
            fitem.tryobj.SetActive(false);
            fitem.takeonbutton.gameObject.SetActive(true);
            fitem.takeoffbutton.gameObject.SetActive(false);
        }
        else if (state == 2)
        {
            fitem.tryobj.SetActive(false);
            fitem.takeonbutton.gameObject.SetActive(false);
            fitem.takeoffbutton.gameObject.SetActive(true);
        }

        NGUIButtonEvent[] eves = item.GetComponentsInChildren<NGUIButtonEvent>(true);

        for (int i = 0; i < eves.Length; i++)
        {
            eves[i].Tag = fashionid.ToString();
        }

        FashionTimeItem fitemtime = timeitem.GetComponent<FashionTimeItem>();
        fitemtime.type = 2;
        fitemtime.id = fashionid;
        fitemtime.itemid = itemid;
        fitemtime.icon.SetTexture(itemicon);
        fitemtime.count.text = count.ToString();
        fitemtime.day1.text = day;
        fitemtime.day2.text = day2;
        fitemtime.time.text = strtime;
        fitemtime.itemname.text = strname;
		fitemtime.forever.gameObject.SetActive(false);

        NGUIButtonEvent[] eves2 = timeitem.GetComponentsInChildren<NGUIButtonEvent>(true);

        for (int i = 0; i < eves2.Length; i++)
        {
            eves2[i].Tag = fashionid.ToString();
        }
        timeitem.gameObject.SetActive(false);

        wFashionItemlist.Add(fitem);
        wFashionTimeList.Add(fitemtime);

        if (wFashionItemlist.Count > 3)
        {
            wPanelController.bottom += 130;
        }
    }

    /// <summary>
    /// Reapplies the 0/1/2 button mapping to an existing clothing row; an unknown id or any other
    /// state changes nothing.
    /// </summary>
    public void UpdateFashionState(int id, int state)
    {
        FashionItem item = GetFashionItemById(id);
        if (item != null)
        {
            if (state == 0)
            {
                item.tryobj.SetActive(true);
                item.takeonbutton.gameObject.SetActive(false);
                item.takeoffbutton.gameObject.SetActive(false);
            }
            else if (state == 1)
            {
                item.tryobj.SetActive(false);
                item.takeonbutton.gameObject.SetActive(true);
                item.takeoffbutton.gameObject.SetActive(false);
            }
            else if (state == 2)
            {
                item.tryobj.SetActive(false);
                item.takeonbutton.gameObject.SetActive(false);
                item.takeoffbutton.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// State 0 shows the main row and any other value shows the time row. Nothing changes unless
    /// both rows for the id exist.
    /// </summary>
    public void UpdateFashionUIState(int id, int state)
    {
        FashionItem fitem = GetFashionItemById(id);
        FashionTimeItem fitemtime = GetFashionTimeItemById(id);

        if (fitem != null && fitemtime != null)
        {
            if (state == 0)
            {
                fitem.gameObject.SetActive(true);
                fitemtime.gameObject.SetActive(false);
            }
            else
            {
                fitem.gameObject.SetActive(false);
                fitemtime.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Weapon counterpart of UpdateFashionState, searching only the weapon list.
    /// </summary>
    public void UpdateWeaponFashionState(int id, int state)
    {
        FashionItem item = GetWeaponFashionItemById(id);
        if (item != null)
        {
            if (state == 0)
            {
                item.tryobj.SetActive(true);
                item.takeonbutton.gameObject.SetActive(false);
                item.takeoffbutton.gameObject.SetActive(false);
            }
            else if (state == 1)
            {
                item.tryobj.SetActive(false);
                item.takeonbutton.gameObject.SetActive(true);
                item.takeoffbutton.gameObject.SetActive(false);
            }
            else if (state == 2)
            {
                item.tryobj.SetActive(false);
                item.takeonbutton.gameObject.SetActive(false);
                item.takeoffbutton.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Weapon counterpart of UpdateFashionUIState; state 0 shows the main row, anything else the
    /// time row.
    /// </summary>
    public void UpdateWeaponFashionUIState(int id, int state)
    {
        FashionItem fitem = GetWeaponFashionItemById(id);
        FashionTimeItem fitemtime = GetWeaponFashionTimeItemById(id);

        if (fitem != null && fitemtime != null)
        {
            if (state == 0)
            {
                fitem.gameObject.SetActive(true);
                fitemtime.gameObject.SetActive(false);
            }
            else
            {
                fitem.gameObject.SetActive(false);
                fitemtime.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Returns null when index is at or past the end of the list.
    /// </summary>
    public FashionItem GetFashionItemByIndex(int index)
    {
        if (index < FashionItemlist.Count)
        {
            return FashionItemlist[index];
        }

        return null;
    }
    /// <summary>
    /// Linear scan returning the first row whose id matches, or null.
    /// </summary>
    public FashionItem GetFashionItemById(int id)
    {
        for (int i = 0; i < FashionItemlist.Count; i++)
        {
            FashionItem item = FashionItemlist[i];
            if (item.id == id)
            {
                return FashionItemlist[i];
            }
        }

        return null;
    }
    public FashionItem GetWeaponFashionItemByIndex(int index)
    {
        if (index < wFashionItemlist.Count)
        {
            return wFashionItemlist[index];
        }

        return null;
    }
    public FashionItem GetWeaponFashionItemById(int id)
    {
        for (int i = 0; i < wFashionItemlist.Count; i++)
        {
            FashionItem item = wFashionItemlist[i];
            if (item.id == id)
            {
                return wFashionItemlist[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Index into the time-row list, which matches FashionItemlist position by position.
    /// </summary>
    public FashionTimeItem GetFashionTimeItemByIndex(int index)
    {
        if (index < FashionTimeList.Count)
        {
            return FashionTimeList[index];
        }

        return null;
    }
    public FashionTimeItem GetFashionTimeItemById(int id)
    {
        for (int i = 0; i < FashionTimeList.Count; i++)
        {
            FashionTimeItem item = FashionTimeList[i];
            if (item.id == id)
            {
                return FashionTimeList[i];
            }
        }

        return null;
    }
    public FashionTimeItem GetWeaponFashionTimeItemByIndex(int index)
    {
        if (index < wFashionTimeList.Count)
        {
            return wFashionTimeList[index];
        }

        return null;
    }
    public FashionTimeItem GetWeaponFashionTimeItemById(int id)
    {
        for (int i = 0; i < wFashionTimeList.Count; i++)
        {
            FashionTimeItem item = wFashionTimeList[i];
            if (item.id == id)
            {
                return wFashionTimeList[i];
            }
        }

        return null;
    }

    #region Title
    /// <summary>
    /// Resized and shifted by IsOtherUser.
    /// </summary>
    public Transform titleBgLeft;
    public Transform titleBgRight;

    /// <summary>
    /// Appends groups after any already present; nothing is cleared. Every tag is created at the
    /// origin, then UpdateAllTitle lays them all out once.
    /// </summary>
    public void SetTitleTag(List<ProfileTitleUIInfo.Tag> list)
    {

        for (int i = 0; i < list.Count; i++)
        {
            AddtitleTag(list[i]);
        }

        UpdateAllTitle();
    }
    public GameObject titleTagObj;

    /// <summary>
    /// List order is the vertical order used by UpdateAllTitle.
    /// </summary>
    private List<ProfileTitleTagItem> titleTagList = new List<ProfileTitleTagItem>();

    private void AddtitleTag(ProfileTitleUIInfo.Tag info)
    {
        GameObject titleTag = Instantiate(titleTagObj)as GameObject;
        titleTag.transform.parent = allTitleTra;
        titleTag.transform.localScale = Vector3.one;
        titleTag.transform.localPosition = Vector3.zero;

        ProfileTitleTagItem item = titleTag.GetComponent<ProfileTitleTagItem>();
        item.SetInfo(info);

        titleTagList.Add(item);
    }

    public Transform allTitleTra;

    public UIPanelController allTitlePanelCol;
    /// <summary>
    /// Stacks the tag groups top to bottom. Each one advances the offset by Spacing when StateFlag
    /// is true (expanded) or by BaseSpacing when collapsed. Example: three groups, the first
    /// expanded with two items (45 + 180 = 225) and two collapsed (45 each) land at y 0, -225 and
    /// -270, with a total of 315.
    /// </summary>
    public void UpdateAllTitle()
    {
        float allOffset=0;
        for (int i = 0; i < titleTagList.Count; i++)
        {
            titleTagList[i].transform.localPosition = new Vector3(0, -allOffset, 0);
            if (titleTagList[i].StateFlag)
            {
                allOffset += titleTagList[i].Spacing;
            }
            else
            {
                allOffset += titleTagList[i].BaseSpacing;
            }

            
        }
        // Only the height past 400 becomes scroll room: a total of 500 sets bottom to 100, and 315
        // sets it to 0.
        if (allOffset > 400)
        {
            allTitlePanelCol.bottom = allOffset - 400;
        }
        else
        {
            allTitlePanelCol.bottom = 0;
        }
        
    }

    public Transform myTitlePrompt;

    public GameObject myTitleObj;

    public UIPanelController myTitlePanelCol;
    public Transform myTitleTra;

    private List<GameObject> myTitleList = new List<GameObject>();

    /// <summary>
    /// Destroys every cloned title and resets the scroll room, so SetMyTitle can rebuild from
    /// nothing.
    /// </summary>
    private void DestoryMytitleList()
    {
        for (int i = 0; i < myTitleList.Count; i++)
        {
            Destroy(myTitleList[i]);
        }

        myTitleList.Clear();

        myTitlePanelCol.bottom = 0;
    }

    /// <summary>
    /// Full rebuild of the owned-title list. The container is moved back to the origin, the rows
    /// are cloned, the current title is marked, and the prompt is shown only when the list is
    /// empty.
    /// </summary>
    public void SetMyTitle(List<ProfileTitleUIInfo.Item> list,int nowtitleId)
    {
        DestoryMytitleList();

        myTitleTra.localPosition = Vector3.zero;

        for (int i = 0; i < list.Count; i++)
        {
            AddMyTitle(list[i]);
        }
        // Must follow the loop, because it walks myTitleList to mark the row matching nowtitleId.
        SetMyTitleState(nowtitleId);

        if (list.Count == 0)
        {
            myTitlePrompt.localScale = Vector3.one;
        }
        else
        {
            myTitlePrompt.localScale = Vector3.zero;
        }

    }

    /// <summary>
    /// Row height comes from info.uiId, not from the call order: uiId 3 places the row at y -270.
    /// Scroll room grows by 90 for every row after the fourth.
    /// </summary>
    private void AddMyTitle(ProfileTitleUIInfo.Item info)
    {
        GameObject titleObj = Instantiate(myTitleObj) as GameObject;
        titleObj.transform.parent = myTitleTra;
        titleObj.transform.localScale = Vector3.one;
        titleObj.transform.localPosition = new Vector3(0, -90 * info.uiId, 0);

        ProfileTitleItem item = titleObj.GetComponent<ProfileTitleItem>();
        item.SetInfo(info);
        myTitleList.Add(titleObj);

        if (myTitleList.Count > 4)
        {
            myTitlePanelCol.bottom += 90;
        }
    }

    

    /// <summary>
    /// Each row compares its own id with titleId and shows the matching button.
    /// </summary>
    public void SetMyTitleState(int titleId)
    {
        for (int i = 0; i < myTitleList.Count; i++)
        {
            myTitleList[i].GetComponent<ProfileTitleItem>().SetEnable(titleId);
        }
    }


    /// <summary>
    /// Both displays are hidden first. Type 1 shows resName as label text, type 2 loads it as a
    /// texture, and any other type, including 3, leaves both hidden.
    /// </summary>
    public void SetMianTitle(int type = 0, string resName = "")
    {
        titleLab.transform.localScale = Vector3.zero;
        titleSpr.transform.localScale = Vector3.zero;
        if (type == 1)
        {
            titleLab.transform.localScale = Vector3.one;
            titleLab.text = resName;
        }
        else if (type == 2)
        {
            titleSpr.transform.localScale = Vector3.one;
            titleSpr.SetTexture(resName);
        }
        else if (type == 3)
        {
            
        }
    }
    #endregion
}
