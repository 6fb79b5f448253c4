/*
 * Builds a vertical list of activity rows by cloning a template under the panel, keeping rows in
 * add order and finding them by list index or by itemid.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ActivityMainUI : MonoBehaviour
{
    public static ActivityMainUI instance;
    public UIPanelController uiPanelController;
    public GameObject CopyItem;
    public BossHpBar BossHp;
    public ActivityInfo activityinfo;
    public MainBtnClick btnClick;
    public UILabel bossvalue;
    public GameObject PerpareTrans;
    public UILabel PerpareTitle;
    public UILabel PerpareTime;
    public GameObject QuitObject;
    private List<MainActivityItem> MainActivitylist = new List<MainActivityItem>();


    void Awake()
    {
        instance = this;
        // Scaling the template to zero hides it while it stays usable as the clone source.
        CopyItem.transform.localScale = Vector3.zero;
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void AddMainActivityItem(long itemid, string desc1, string desc2)
    {
        // The row's id is its list position, so rows are numbered 0, 1, 2 in add order.
        int id = MainActivitylist.Count;
        GameObject item = Instantiate(CopyItem) as GameObject;
        item.transform.parent = uiPanelController.trans;
        item.transform.localScale = new Vector3(1, 1, 1);
        // Rows step 25 units downward and keep the template's x: the row with id 3 sits at y =
        // -75.
        item.transform.localPosition = new Vector3(CopyItem.transform.localPosition.x, -25*id, 0);
        MainActivityItem newitem = item.GetComponent<MainActivityItem>();
        UILabel desc1Label = newitem.desc1;
        desc1Label.text = desc1;
        UILabel desc2Label = newitem.desc2;
        desc2Label.text = desc2;
        newitem.itemid = itemid;
        newitem.id = id;
        MainActivitylist.Add(newitem);
        // From the sixth row on, each add pushes the panel's bottom down by 25, one row height.
        if (MainActivitylist.Count > 5)
        {
            uiPanelController.bottom += 25;
        }
    }

    public MainActivityItem GetMainActivityItemByIndex(int index)
    {
        if (index < MainActivitylist.Count)
        {
            return MainActivitylist[index];
        }
        return null;
    }

    public MainActivityItem GetMainActivityItemById(long id)
    {
        // Linear search; the first row whose itemid matches wins, and no match gives null.
        for (int i = 0; i < MainActivitylist.Count; i++)
        {
            MainActivityItem item = MainActivitylist[i];
            if (item.itemid == id)
                return MainActivitylist[i];
        }
        return null;
    }
}
