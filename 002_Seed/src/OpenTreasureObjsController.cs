/*
 * Builds and pages a grid of treasure slots. Awake fills one template page with itemSize.x by
 * itemSize.y copies of pageItem and hides it. AddPages clones that template into numbered pages
 * and resets to the first page. GetItemByIndex turns a running slot index into a page and a slot
 * and caches the OpenTreasureItem it finds. Drags forwarded from slots call MoveLeft or MoveRight,
 * which slide two pages with iTween and update curPageNum and the page label. Each page's IsDrag
 * flag blocks new slides until that page's tween callback clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OpenTreasureObjsController : MonoBehaviour {
	public GameObject pageObj;
	public GameObject pageItem;

	/// <summary>
	/// Holds the page GameObjects in creation order; a page's position in this list equals its
	/// PageID.
	/// </summary>
	private ArrayList OpenTreasurePageList = new ArrayList();

	/// <summary>
	/// Cache from global slot index to slot, filled on the first successful lookup.
	/// </summary>
	private Dictionary<int, OpenTreasureItem> OpenTreasureItemDic = new Dictionary<int, OpenTreasureItem>();
	
	/// <summary>
	/// 当前页数
	/// </summary>
	public int curPageNum;	
	public UILabel curPageNumLab;
	public GameObject rightEffect;
	public GameObject leftEffect;

	/// <summary>
	/// 每行物品数
	/// </summary>
	public Vector2 itemSize = Vector2.zero;
	/// <summary>
	/// Step between neighbouring slots, added once per column on x and once per row on y, starting
	/// from the template slot's position.
	/// </summary>
	public Vector2 offsetPos = Vector2.zero;

	/// <summary>
	/// Pages to the left of the shown one wait at prePagePos, pages to the right wait at
	/// postPagePos, and the shown page sits at curPagePos.
	/// </summary>
	public Vector3 prePagePos = Vector3.zero;
	public Vector3 postPagePos = Vector3.zero;
	public Vector3 curPagePos = Vector3.zero;

	public static OpenTreasureObjsController Instance = null;

	void Awake() {
		Instance = this;
		// The template is built in Awake so it exists before any AddPages call clones it.
		CreateTemplatePage();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDestroy()
	{
		OpenTreasureItemDic.Clear();
		OpenTreasurePageList.Clear();
	}

	/// <summary>
	/// 创建模板
	/// </summary>
	private void CreateTemplatePage() {
		int i = 0, j = 0, id = 0;
		for( i = 0; i < itemSize.y; ++i) {
			for(j = 0; j < itemSize.x; ++j ) {
				GameObject objItem = Instantiate(pageItem) as GameObject;
				objItem.transform.parent = pageObj.transform;
				objItem.transform.localPosition = new Vector3(pageItem.transform.localPosition.x + offsetPos.x * j, pageItem.transform.localPosition.y + offsetPos.y * i, 0);
				objItem.transform.localScale = Vector3.one;

				// Ids run row by row: with itemSize (4, 2), row 1 column 2 gets 1*4+2 = 6.
				id = i * (int)itemSize.x + j;
				objItem.GetComponent<OpenTreasureItem>().ItemID = id;
				objItem.GetComponent<NGUIButtonEvent>().Tag = id.ToString();
				objItem.name = "item_" + id;
			}
		}

		// The template page starts at the right-hand waiting position, which AddPages copies into
		// every clone.
		pageObj.transform.localPosition = postPagePos;
		// The template slot is moved out of the page before the page is hidden, so page clones
		// carry only the generated slots.
		pageItem.transform.parent = pageObj.transform.parent;
		pageItem.SetActive(false);
		pageObj.SetActive(false);
	}

	/// <summary>
	/// 根据当前索引返回对应的物品控件
	/// </summary>
	public OpenTreasureItem GetItemByIndex(int index) {
		if(OpenTreasureItemDic.ContainsKey(index) ) {
			return OpenTreasureItemDic[index];
		}

		OpenTreasureItem itemTemp = null;
		
		// Example with 8 slots per page: index 19 maps to page 2, slot 3. A zero itemSize
		// component makes this division throw.
		int perpageItemCount = (int)itemSize.x * (int)itemSize.y;
		int tempIndex = index / perpageItemCount;
		int itemIndex = index - (tempIndex * perpageItemCount);

		

		OpenTreasurePage pageTemp = null;
		OpenTreasureItem itemTemp1 = null;
		Transform pt = null;
		Transform tt = null;
		// Scans the pages for the matching PageID, then that page's children for the matching
		// ItemID.
		for(int i = 0; i < OpenTreasurePageList.Count; ++i) {

			pageTemp = ((GameObject)OpenTreasurePageList[i]).GetComponent<OpenTreasurePage>();
			if(null != pageTemp && tempIndex == pageTemp.PageID) {
				pt = ((GameObject)OpenTreasurePageList[i]).transform;
				for(int j = 0; j < pt.childCount; ++j) {
					tt = pt.GetChild(j);
					itemTemp1 = tt.GetComponent<OpenTreasureItem>();
					if(null != itemTemp1 && itemIndex == itemTemp1.ItemID ) {
						// Only hits are cached; a miss returns null and is searched again on the
						// next call.
						OpenTreasureItemDic.Add(index, itemTemp1);
						return itemTemp1;
					}
				}
			}
		}
		
		return itemTemp;
	}

	/// <summary>
	/// 重置
	/// </summary>
	public void ResetOpenTreasure() {
		((GameObject)OpenTreasurePageList[0]).SetActive(true);
		((GameObject)OpenTreasurePageList[0]).transform.localPosition = curPagePos;
		// Needs at least one page, because page 0 is read first. Every other page is parked at
		// postPagePos and hidden, so paging restarts from the first page.
		for(int i = 1; i < OpenTreasurePageList.Count; ++i ) {
			((GameObject)OpenTreasurePageList[i]).transform.localPosition = postPagePos;
			((GameObject)OpenTreasurePageList[i]).SetActive(false);
		}
		curPageNum = 0;
		
		SetPageNumLab();
	}

	public void OnDrag(Vector2 delta)
	{
		// Only the current page's IsDrag is checked, but both pages in a slide set it, so a drag
		// during the 0.75 s tween is ignored.
		OpenTreasurePage pt = ((GameObject)OpenTreasurePageList[curPageNum]).GetComponent<OpenTreasurePage>();
		// Horizontal movement must exceed 5 units in one drag event. A leftward drag shows the
		// next page and a rightward drag shows the previous page.
		if(!pt.IsDrag && Mathf.Abs(delta.x) > 5.0f ) {
			if(delta.x < 0)
			{
				MoveLeft();
			}
			else 
			{
				MoveRight();
			}
		}
	}


	/// <summary>
	/// 向左滑动一页
	/// </summary>
	public void MoveLeft() {
		// Does nothing on the last page.
		if(curPageNum == OpenTreasurePageList.Count - 1) {
			return;
		}

		OpenTreasurePage pt = ((GameObject)OpenTreasurePageList[curPageNum]).GetComponent<OpenTreasurePage>();
		// Both pages are flagged before the tweens start, and OpenTreasurePage clears each flag in
		// its completion callback.
		pt.IsDrag = true;
		
		((GameObject)OpenTreasurePageList[curPageNum + 1]).SetActive(true);
		
		pt = ((GameObject)OpenTreasurePageList[curPageNum + 1]).GetComponent<OpenTreasurePage>();
		pt.IsDrag = true;

		// The outgoing page slides to prePagePos and hides itself on completion through
		// OnMoveCompleteHide; the incoming page slides to curPagePos.
		iTween.MoveTo(((GameObject)OpenTreasurePageList[curPageNum]), iTween.Hash(
			"position", prePagePos,
			"islocal", true,
			"time", 0.75f,
			"easetype", iTween.EaseType.easeInOutExpo,
			"oncomplete", "OnMoveCompleteHide"
			));
		
		iTween.MoveTo(((GameObject)OpenTreasurePageList[curPageNum + 1]), iTween.Hash(
			"position", curPagePos,
			"islocal", true,
			"time", 0.75f,
			"easetype", iTween.EaseType.easeInOutExpo,
			"oncomplete", "OnMoveComplete"
			));


		// curPageNum changes at once, before the tweens finish, so OnDrag then checks the incoming
		// page's flag.
		curPageNum += 1;

		
		SetPageNumLab();
	}

	/// <summary>
	/// 向右滑动一页
	/// </summary>
	public void MoveRight() {
		// Does nothing on the first page.
		if(curPageNum == 0) {
			return;
		}
		OpenTreasurePage pt = ((GameObject)OpenTreasurePageList[curPageNum]).GetComponent<OpenTreasurePage>();
		pt.IsDrag = true;
		
		((GameObject)OpenTreasurePageList[curPageNum - 1]).SetActive(true);
		
		pt = ((GameObject)OpenTreasurePageList[curPageNum - 1]).GetComponent<OpenTreasurePage>();
		pt.IsDrag = true;

		// Mirror of MoveLeft: the current page leaves to postPagePos and the previous page returns
		// to curPagePos.
		iTween.MoveTo(((GameObject)OpenTreasurePageList[curPageNum]), iTween.Hash(
			"position", postPagePos,
			"islocal", true,
			"time", 0.75f,
			"easetype", iTween.EaseType.easeInOutExpo,
			"oncomplete", "OnMoveCompleteHide"
			));
		
		iTween.MoveTo(((GameObject)OpenTreasurePageList[curPageNum - 1]), iTween.Hash(
			"position", curPagePos,
			"islocal", true,
			"time", 0.75f,
			"easetype", iTween.EaseType.easeInOutExpo,
			"oncomplete", "OnMoveComplete"
			));


		curPageNum -= 1;

		
		SetPageNumLab();
	}
	
	/// <summary>
	/// 增加页数
	/// </summary>
	public void AddPages(int pageCount) {
		// Each clone copies the template's parent, position and scale and gets a PageID equal to
		// its list index, so a second call appends pages after the existing ones.
		for(int i = 0; i < pageCount; ++i ) {
			GameObject objPage = Instantiate(pageObj) as GameObject;
			objPage.transform.parent = pageObj.transform.parent;
			objPage.transform.localPosition = pageObj.transform.localPosition;
			objPage.transform.localScale = pageObj.transform.localScale;
			OpenTreasurePageList.Add(objPage);

			objPage.GetComponent<OpenTreasurePage>().PageID = OpenTreasurePageList.Count - 1;
			
			objPage.name = "page_" + (OpenTreasurePageList.Count - 1).ToString();

			objPage.SetActive(false);
		}

		// Resetting after every call returns the view to page 0.
		ResetOpenTreasure();
	}

	/// <summary>
	/// 更新当前页面数
	/// </summary>
	public void SetPageNumLab() {
		// Shows a one-based position; for example, curPageNum 1 with 3 pages gives 2/3.
		curPageNumLab.text = (curPageNum + 1).ToString() + "/" + (OpenTreasurePageList.Count).ToString();


		// Arrow hints: on the last page only the left one shows, and neither shows when there is a
		// single page. On the first page only the right one shows, and in between both show.
		if(curPageNum + 1 == OpenTreasurePageList.Count) {
			rightEffect.SetActive(false);
			if(OpenTreasurePageList.Count > 1) {
				leftEffect.SetActive(true);
			}	
			else {
				leftEffect.SetActive(false);
			}
		}			
		else if(curPageNum == 0) {
			leftEffect.SetActive(false);
			if(OpenTreasurePageList.Count > 1) {
				rightEffect.SetActive(true);
			}
		}
		else {
			leftEffect.SetActive(true);
			rightEffect.SetActive(true);
		}
		
	}

	/// <summary>
	/// 返回每页的物品数
	/// </summary>
	public int GetPerpageCount() {
		// This is the same product GetItemByIndex uses to split an index into a page and a slot.
		return (int)itemSize.x * (int)itemSize.y;
	}
}
