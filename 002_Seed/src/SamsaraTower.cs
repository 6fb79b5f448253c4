/*
 * Runs the floor-climbing screen and its record list. AddFloor stacks floor items upward from a
 * hidden template and shifts the panel's top edge as floors pile up. ResetFloor and
 * SetCharacterFloor dim the floors, lock them and place the character, while SamsaraFloorItem
 * reads Instance to move the character onto lit footsteps. AddSamsara appends record blocks
 * downward and widens and scrolls their panel once content passes 375 units; ClearSamsara undoes
 * that.
 */
using UnityEngine;
using System.Collections.Generic;


public class SamsaraTower : MonoBehaviour
{
    public GameObject FloorCopyItem;
    public Transform FloorTrans;
    public UIPanelController FloorController;

    public Transform Character;
    public Transform FirstFloor;

    public Transform Button_Start;
    public Transform Button_Climb;
    public Transform Button_Reset;
    public Transform Button_Purchase;
    public Transform Button_UpgradeVIP;


    public GameObject CopyItem;
    public UIPanelController Controller;
    public Transform ParentTrans;

    public UILabel BestRecord;
    /// <summary>
    /// Running y offset of the next record block; it only decreases until ClearSamsara resets it.
    /// </summary>
    private float RecordHeight = 0;

    public UILabel ResetTimes;
    public UILabel ResetLabel;

    public List<SamsaraFloorItem> FloorItems = new List<SamsaraFloorItem>();
    public List<SamsaraItem> Recorditems = new List<SamsaraItem>();

    public static SamsaraTower Instance = null;

    // Use this for initialization
    void Awake()
    {
        Instance = this;
        CopyItem.transform.localScale = Vector3.zero;
        FloorCopyItem.transform.localScale = Vector3.zero;

        Button_Start.localScale = Vector3.zero;
        Button_Climb.localScale = Vector3.zero;
        Button_Reset.localScale = Vector3.zero;
        Button_Purchase.localScale = Vector3.zero;
        Button_UpgradeVIP.localScale = Vector3.zero;
    }

    void Start()
    {

    }

    void Update()
    {
    }

    public void AddSamsara(string title, string items)
    {
        GameObject item = Instantiate(CopyItem) as GameObject;
        item.transform.parent = ParentTrans;
        item.transform.localScale = new Vector3(1, 1, 1);

        // Items come in comma-separated triples of count, background texture and name. A trailing
        // partial triple throws IndexOutOfRangeException at keys[i + 1] or keys[i + 2].
        string[] keys = items.Split(new char[] { ',' });

        float height = 125f;
        // More than 15 keys means more than five triples, which wraps to a second row 80 taller.
        if (keys.Length > 15)
        {
            height += 80;
        }

        item.transform.localPosition = new Vector3(0, 225 + RecordHeight, 0);
        RecordHeight -= height;
        SamsaraItem samsara = item.GetComponent<SamsaraItem>();

        samsara.Title.text = title;
        for (int i = 0, max = keys.Length; i < max; i += 3)
        {
            samsara.AddItem(keys[i], keys[i + 1], keys[i + 2]);
        }

        Recorditems.Add(samsara);

        // Keeps the panel bottom growing by whatever passes 375. With 125-high blocks, the fourth
        // (total 500) adds 125 through the second branch, and the fifth (625, 500 before it) adds
        // another 125 through the first.
        if (-RecordHeight - height > 375)
        {
            Controller.bottom += height;
            Controller.OnDragCantInertia(new Vector2(0, height));
        }
        else if (-RecordHeight > 375)
        {
            Controller.bottom += (-RecordHeight - 375);
            Controller.OnDragCantInertia(new Vector2(0, -RecordHeight - 375));
        }
    }


    public void ClearSamsara()
    {
        Controller.top = 0;
        Controller.bottom = 0;

        RecordHeight = 0;

        ParentTrans.localPosition = Vector3.zero;
        for (int i = 0, max = Recorditems.Count; i < max; ++i)
        {
            Destroy(Recorditems[i].gameObject);
        }
        Recorditems.Clear();
    }

    /// <summary>
    /// Floors rise 180 apart from y 60 and alternate x -18 and -210. Index 3 lands at (-210, 600),
    /// and odd floors mirror their "Back" child.
    /// </summary>
    public void AddFloor(string name, string icon, int state)
    {
        int index = FloorItems.Count;

        GameObject item = Instantiate(FloorCopyItem) as GameObject;
        item.transform.parent = FloorTrans;
        item.transform.localScale = new Vector3(1, 1, 1);

        float pos_x = 0;
        float pos_y = 60 + 180 * index;
        if (index % 2 == 0)
        {
            pos_x = -18;
        }
        else
        {
            pos_x = -210;
        }
        item.transform.localPosition = new Vector3(pos_x, pos_y, 0);

        SamsaraFloorItem samsaraTowerItem = item.GetComponent<SamsaraFloorItem>();
        samsaraTowerItem.Id = index;

        samsaraTowerItem.Name[0].text = name;
        samsaraTowerItem.Name[1].text = name;
        samsaraTowerItem.Icon.SetTexture(icon);

        samsaraTowerItem.State = state;
        samsaraTowerItem.LineTrans.Init();

        if (index % 2 != 0)
        {
            item.transform.FindChild("Back").localEulerAngles = new Vector3(0, 180, 0);
        }

        FloorItems.Add(samsaraTowerItem);

        //如果当前爬到第三层了,那么楼层信息窗口就开始往上移动
        if (FloorItems.Count > 2)
        {
            FloorController.top -= 180;
        }
    }

    public void SetFloorState(int floor, int state)
    {
        // A floor number past the list is ignored.
        if (floor < FloorItems.Count)
        {
            FloorItems[floor].State = state;
        }
    }

    public void ResetFloor()
    {
        // Dims all nine footsteps and the floor step of every floor and locks them all. Then it
        // reopens floor 0, so at least one floor must exist.
        foreach (SamsaraFloorItem item in FloorItems)
        {
            item.SetFootStep(0, 9, true);
            item.State = 0;
        }
        FloorItems[0].State = 1;

        SetCharacterFloor(0);
        Character.parent = FirstFloor;
        Character.localPosition = new Vector3(0, 50, 0);
    }

    public void SetCharacterFloor(int floor)
    {
        // Floor 0 or below means the ground marker; floor n sits on FloorItems[n - 1], e.g. 2 uses
        // FloorItems[1].
        if (floor <= 0)
        {
            Character.parent = FirstFloor;
        }
        else
        {
            Character.parent = FloorItems[floor - 1].transform;
        }
        Character.localScale = new Vector3(1, 1, 1);
        Character.localPosition = new Vector3(0, 50, 0);
    }
}
