/*
 * Shows rooms as horizontal pages of eight slots that slide sideways inside one container.
 * CreateGroup clones the hidden template into a new page. MoveLeft and MoveRight tween the
 * container by one page width and update the arrow buttons and the "current/total" label, and
 * OnDrag turns a horizontal drag into one of those moves. Reset destroys the pages and returns to
 * page zero. Trying to page past the last page, and clicking a room, are handed on through the
 * requestNewPage and clickRoomItem delegates.
 */
using UnityEngine;
using System.Collections.Generic;

public delegate void RequestNewPage();

public delegate void ClickRoomItem(string roomId);

public class RoomListController : MonoBehaviour
{
    #region 静态属性
    
    /// <summary>
    /// Width of one page: each move tweens the container by this amount, and new pages are offset
    /// by page count times this.
    /// </summary>
    private const float ListWidth = 800;

    public static RoomListController Instance = null;
    #endregion

    #region 公共属性

    /// <summary>
    /// Set to 1 when a page tween starts; OnDrag only acts while it is 0.
    /// </summary>
    public int State { get; set; }

    public Transform LeftButton;
    public Transform RightButton;
  
    public GameObject CopyItem;

    public UILabel pageNum;

    public Dictionary<int, RoomItemController[]> RoomList { get { return roomList; } }

    #endregion

    #region 私有属性

    /// <summary>
    /// Keyed by creation order, so keys run 0, 1, 2… because CreateGroup adds with the current
    /// Count and Reset clears everything.
    /// </summary>
    private Dictionary<int, RoomItemController[]> roomList = new Dictionary<int, RoomItemController[]>();
   
    public RequestNewPage requestNewPage;
    public ClickRoomItem clickRoomItem;

    private GameObject Note;

    /// <summary>
    /// Zero-based index of the visible page; the label shows it plus one.
    /// </summary>
    private int page=0;
    #endregion

    void Awake()
    {
        Instance = this;
        // The template is only cloned, so it is hidden by scaling it to zero.
        CopyItem.transform.localScale = Vector3.zero;
       
        // Container that all pages hang under; moving it scrolls every page at once.
        Note = new GameObject("Note");
        Note.transform.parent = CopyItem.transform.parent;
        Note.transform.localScale = new Vector3(1, 1, 1);
        Note.transform.localPosition = new Vector3(0, 0, 0);

        Note.AddComponent<RoomDragReciver>();

        LeftButton.transform.localScale = Vector3.zero;
        RightButton.transform.localScale = Vector3.zero;
    }
	// Use this for initialization
	void Start () 
    {
	}

    public void Reset()
    {
        // The container goes back to the origin as well, so page 0 is in view again.
        page = 0;

        Note.transform.localPosition = Vector3.zero;

        foreach (RoomItemController[] items in roomList.Values)
        {
            Destroy(items[0].transform.parent.parent.gameObject);
        }
        roomList.Clear();
        LeftButton.transform.localScale = Vector3.zero;
        RightButton.transform.localScale = Vector3.zero;
    }

    public void CreateGroup()
    {
        float positionX = 0;
        // With no pages yet the first group sits at x 0.
        if (roomList.Count == 0)
        {
            positionX = 0;
        }
        else
        {
            positionX = roomList[0][0].transform.parent.parent.localPosition.x + roomList.Count * ListWidth;
        }

        GameObject group = new GameObject("note");
        group.transform.parent = Note.transform;
        group.transform.localScale = new Vector3(1,1,1);
        group.transform.localPosition = new Vector3(positionX, 0, 0);

        RoomItemController[] items = new RoomItemController[8];
        for (int i = 0; i < 8; i++)
        {
            GameObject item = Instantiate(CopyItem) as GameObject;
            item.transform.parent = group.transform;
            item.transform.localScale = new Vector3(1, 1, 1);

            item.name = i.ToString();

            // Even slots go in the left column at -200 and odd slots in the right column at +200.
            float pos_x = -200;
            if (i % 2 != 0)
            {
                pos_x = pos_x * -1;
            }

            // Integer division gives the row, so slot 5 gets row 2, which is y -170.
            float pos_y = i / 2 * -85;

            item.transform.localPosition = new Vector3(pos_x, pos_y,0);

            items[i] = item.GetComponent<RoomItemController>();
            items[i].RoomId = string.Empty;

            
        }
        // Key is the count before adding, e.g. the third page gets key 2.
        roomList.Add(roomList.Count, items);

        if (roomList.Count > page + 1) //可以往右移动
        {
            RightButton.localScale = new Vector3(1, 1, 1);
        }

        // E.g. page 0 with three groups reads "1/3".
        pageNum.text = (page + 1).ToString() + "/" + roomList.Count.ToString();
    }   


    public void MoveLeft()
    {
        // On the last page nothing moves; the caller is asked for a new page instead.
        if (page == roomList.Count - 1)
        {
            if (requestNewPage != null)
            {
                requestNewPage();
            }
            return;
        }

        ++page;
        State = 1;
        // The target is the current position minus one page. OnMoveComplete is sent to the
        // container's GameObject when the tween ends.
        iTween.MoveTo(Note.gameObject, iTween.Hash(new object[]{
            "position",Note.transform.localPosition - new Vector3(ListWidth,0,0),
            "islocal",true,
			"time", 1f,
			"easetype", iTween.EaseType.easeInOutCirc,
			"oncomplete", "OnMoveComplete"
        }));

        LeftButton.transform.localScale = new Vector3(1, 1, 1);

        if (page + 1 >= roomList.Count)
        {
            RightButton.transform.localScale = Vector3.zero;
        }

        pageNum.text = (page + 1).ToString() + "/" + roomList.Count.ToString();
    }

    public void MoveRight()
    {
        if (page == 0)
        {
            return;
        }
        --page;
        State = 1;
        iTween.MoveTo(Note.gameObject, iTween.Hash(new object[]{
            "position",Note.transform.localPosition + new Vector3(ListWidth,0,0),
            "islocal",true,
			"time", 1f,
			"easetype", iTween.EaseType.easeInOutCirc,
			"oncomplete", "OnMoveComplete"
        }));

        if (page == 0)
        {
            LeftButton.transform.localScale = Vector3.zero;
        }
        RightButton.transform.localScale = new Vector3(1, 1, 1);

        pageNum.text = (page + 1).ToString() + "/" + roomList.Count.ToString();
    }

    /// <summary>
    /// A leftward drag of more than 5 units (delta.x -12) shows the next page, and a rightward one
    /// shows the previous page. Smaller drags (delta.x 3) and any drag during a move are ignored.
    /// </summary>
    public void OnDrag(Vector2 delta)
    {
        if ( State == 0 )
        {
            if (Mathf.Abs(delta.x) > 5)
            {
                if ( delta.x < 0)
                {
                    MoveLeft();
                }
                else
                {
                    MoveRight();
                }
            }
        }
    }

    public void ClickRoomItem(string roomId)
    {
        if (clickRoomItem != null)
        {
            clickRoomItem(roomId);
        }
    }
}
