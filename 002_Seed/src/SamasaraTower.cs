/*
 * Builds and drives the pieces of a floor-climbing screen. SamsaraFloorFunction lays nine footstep
 * sprites along the line between two marker points. SamsaraFloorItem lights or dims those
 * footsteps plus its own floor step, and it moves SamsaraTower.Instance.Character onto the last
 * lit one. SamsaraItem and SamsaraReport fill five-per-row grids from hidden templates.
 * SamsaraReportItem and SamsaraRewardItem toggle visible sub-parts by index. Click handlers pass
 * on a floor id, or a "netId,index" string, as events through the GUI manager.
 */
using UnityEngine;
using System.Collections.Generic;

public class SamsaraFloorFunction : MonoBehaviour
{
    public Transform Point1;
    public Transform Point2;

    List<UISprite> footsteps = new List<UISprite>();
    public List<UISprite> Footsteps
    {
        get
        {
            return footsteps;
        }
    }

    public void Init()
    {
        // Slope of the line through the two points; every footstep is placed on this line.
        float K = (Point2.localPosition.y - Point1.localPosition.y) / (Point2.localPosition.x - Point1.localPosition.x);
        float distance = Point1.localPosition.x - Point2.localPosition.x;
        for (int i = 0; i < 9; i++)
        {
            GameObject item = Instantiate(Point1.gameObject) as GameObject;
            item.transform.parent = Point1.transform.parent;
            item.transform.localScale = new Vector3(1, 1, 1);

            // Step i is i spacings past Point1, where a spacing is the gap between the two points.
            // With Point1 (0,0) and Point2 (-20,10), K is -0.5, so steps fall at (0,0), (-20,10),
            // (-40,20) and on.
            float x = Point1.localPosition.x - distance * i;
            float y = K * (x - Point1.localPosition.x) + Point1.localPosition.y;
            item.transform.localPosition = new Vector3(x, y, 0);
            footsteps.Add(item.GetComponent<UISprite>());
        }
        // The last footstep is drawn two depths lower, so it sits behind its neighbours.
        footsteps[footsteps.Count - 1].depth -= 2;
        // Both markers are destroyed, so a second Init in a later frame has no points to read.
        Destroy(Point1.gameObject);
        Destroy(Point2.gameObject);
    }
}

public class SamsaraFloorItem : MonoBehaviour
{
    public int Id;

    public UILabel[] Name;
    public SamsaraFloorFunction LineTrans;
    public DynamicTexture Icon;

    public UISprite Step;

    public Transform Lock;
    public Transform Head;

    /// <summary>
    /// 0 shows head and lock, 1 only the head, and 2 neither. Other values change nothing.
    /// </summary>
    public int State
    {
        set
        {
            switch (value)
            {
                case 0:
                    {
                        Head.localScale = new Vector3(1, 1, 1);
                        Lock.localScale = new Vector3(1, 1, 1);
                    }
                    break;
                case 1:
                    {
                        Head.localScale = new Vector3(1, 1, 1);
                        Lock.localScale = Vector3.zero;
                    }
                    break;
                case 2:
                    {
                        Head.localScale = Vector3.zero;
                        Lock.localScale = Vector3.zero;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Covers begin..end inclusive. Indices 0–8 map to footsteps in reverse (8 - i), index 9 is
    /// this floor's own step, and higher indices are skipped. Lighting also moves the character
    /// onto each lit step in turn, so it ends on the highest one. E.g. (2,4) lights footsteps 6, 5
    /// and 4 and leaves the character on footsteps[4], 50 units up.
    /// </summary>
    public void SetFootStep(int begin, int end,bool isdark = false)
    {
        for (int i = begin; i <= end; i++)
        {
            if (i < 9)
            {
                if (isdark)
                {
                    LineTrans.Footsteps[8 - i].spriteName = "lhzt_step02";
                }
                else
                {
                    LineTrans.Footsteps[8 - i].spriteName = "lhzt_step01";
                    SamsaraTower.Instance.Character.parent = LineTrans.Footsteps[8 - i].transform;
                    SamsaraTower.Instance.Character.localPosition = new Vector3(0, 50, 0);
                }
            }
            else if (i == 9)
            {
                if (isdark)
                {
                    Step.spriteName = "lhzt_floor02";
                }
                else
                {
                    Step.spriteName = "lhzt_floor01";
                    SamsaraTower.Instance.Character.parent = Step.transform;
                    SamsaraTower.Instance.Character.localPosition = new Vector3(0, 50, 0);
                }
            }
        }
    }

    void OnClick()
    {
        Seed.App.game.guiMgr.sendEvnet("SamasaraTower_ClickFloor", Id.ToString());
    }
}

public class SamsaraItem : MonoBehaviour
{
    private const float Width = 290;
    private const float Height = 80;

    public UILabel Title;
    public GameObject CopyItem;
    public UISprite Bg;
    public UILabel name;
    private List<GameObject> itemlist = new List<GameObject>();

    // Use this for initialization
    void Awake()
    {
        CopyItem.transform.localScale = Vector3.zero;
    }


    void Start()
    {

    }

    /// <summary>
    /// Lays items five per row: x is -145 + column × 72.5, and each row is 80 lower than the
    /// template. Index 7 lands at x 0, one row down.
    /// </summary>
    public void AddItem(string num, string bg, string name)
    {
        int index = itemlist.Count;

        GameObject item = Instantiate(CopyItem) as GameObject;
        item.transform.parent = CopyItem.transform.parent;
        item.transform.localScale = new Vector3(1, 1, 1);
        item.transform.localPosition = new Vector3(-145 + index % 5 * 72.5f, CopyItem.transform.localPosition.y - Height * (index / 5), 0);

        item.transform.FindChild("count").GetComponent<UILabel>().text = num;
        item.transform.FindChild("bg").GetComponent<DynamicTexture>().SetTexture(bg);
        item.transform.FindChild("name").GetComponent<UILabel>().text = name;

        // Each new row after the first, at index 5, 10 and so on, makes the background 80 taller.
        if ( index > 0 && index%5 == 0 )
        {
            Bg.height += 80;
        }

        itemlist.Add(item);
    }
}

public class SamsaraReportItem : MonoBehaviour
{
    public DynamicTexture Icon;
    public UILabel Num;
    public int NetId;

    public UILabel[] Title = new UILabel[3];
    public Transform[] Trans = new Transform[3];
    void OnClick()
    {
        // Picks the first of the three parts still at non-zero scale; if none is visible it stays
        // 0.
        int index = 0;
        if (Trans[0].localScale != Vector3.zero)
        {
            index = 0;
        }
        else if (Trans[1].localScale != Vector3.zero)
        {
            index = 1;
        }
        else if (Trans[2].localScale != Vector3.zero)
        {
            index = 2;
        }

        // Clicks are throttled by a shared next-click time 0.3 s ahead. It uses unscaled real
        // time, so time scale does not affect it.
        if (NGUICommonTools.sNextClickTime < Time.realtimeSinceStartup)
        {
            Seed.App.game.guiMgr.sendEvnet("SamsaraReport_OnClick", NetId.ToString() + "," + index.ToString());
            NGUICommonTools.sNextClickTime = Time.realtimeSinceStartup + 0.3f;
        }
    }
}

public class SamsaraReport : MonoBehaviour
{
    private const float RewardWidth = 600;
    private const float RewardHeight = 80;

    public GameObject CopyItem;

    List<SamsaraReportItem> rewardlist = new List<SamsaraReportItem>();

    public static SamsaraReport Instance = null;

    // Use this for initialization
    void Awake()
    {
        Instance = this;
        CopyItem.transform.localScale = Vector3.zero;
    }


    void Start()
    {

    }

    public void AddReward(int netId, string level, string num, string icon, int state)
    {
        int index = rewardlist.Count;

        GameObject item = Instantiate(CopyItem) as GameObject;
        item.transform.parent = CopyItem.transform.parent;
        item.transform.localScale = new Vector3(1, 1, 1);
        // Columns are 150 apart starting at -300. The first five rewards sit at y 80, and every
        // later one at y -80.
        item.transform.localPosition = new Vector3(-300 + index % 5 * RewardWidth / 4, index / 5 == 0 ? RewardHeight : -80, 0);

        SamsaraReportItem rewardItem = item.GetComponent<SamsaraReportItem>();
        rewardItem.NetId = netId;
        rewardItem.Icon.SetTexture(icon);
        rewardItem.Num.text = num;

        for (int i = 0, max = rewardItem.Title.Length; i < max; ++i)
        {
            rewardItem.Title[i].text = level;
        }

        // Only Trans[state] stays visible; a state outside 0–2 hides all three.
        for (int i = 0, max = rewardItem.Trans.Length; i < max; ++i)
        {
            if (i != state)
            {
                rewardItem.Trans[i].localScale = Vector3.zero;
            }
        }

        rewardlist.Add(rewardItem);
    }

    /// <summary>
    /// Updates only the first reward with a matching netId, showing just Trans[state]; with no
    /// match nothing changes.
    /// </summary>
    public void SetState(int netId, int state)
    {
        for (int i = 0, max = rewardlist.Count; i < max; ++i)
        {
            if (rewardlist[i].NetId == netId)
            {
                for (int j = 0, max2 = rewardlist[i].Trans.Length; j < max2; ++j)
                {
                    if (j == state)
                    {
                        rewardlist[i].Trans[j].localScale = new Vector3(1, 1, 1);
                    }
                    else
                    {
                        rewardlist[i].Trans[j].localScale = Vector3.zero;
                    }
                }
                break;
            }
        }
    }
}

public class SamsaraRewardItem : MonoBehaviour
{
    public UILabel itemname;
    public UILabel title;
    public DynamicTexture icon;
    public UISprite bg;
    public UILabel num;
    public Transform[] effect = new Transform[5];

    void Start()
    {

    }

    void Update()
    {

    }

    public void SetQuality(int quality)
    {
        string spriteName = "box1_bg";
        // Unknown quality values fall back to the first box sprite, as normal does.
        switch ((EquipmentCommon.EquipQuality_E)quality)
        {
            case EquipmentCommon.EquipQuality_E.normal:
                spriteName = "box1_bg";
                break;
            case EquipmentCommon.EquipQuality_E.green:
                spriteName = "box2_bg";
                break;
            case EquipmentCommon.EquipQuality_E.blue:
                spriteName = "box3_bg";
                break;
            case EquipmentCommon.EquipQuality_E.purple:
                spriteName = "box4_bg";
                break;
            case EquipmentCommon.EquipQuality_E.orange:
                spriteName = "box5_bg";
                break;
            case EquipmentCommon.EquipQuality_E.yellow:
                spriteName = "box6_bg";
                break;
            default:
                spriteName = "box1_bg";
                break;
        }
        bg.spriteName = spriteName;
    }

    /// <summary>
    /// Activates only effect[id]; an id outside the array turns every effect off.
    /// </summary>
    public void SetEffect(int id)
    {
        for (int i = 0; i < effect.Length; i++)
        {
            if (i == id)
            {
                effect[i].gameObject.SetActive(true);
            }
            else
            {
                effect[i].gameObject.SetActive(false);
            }
        }
    }
}
