/*
 * Builds a ranking list by cloning a hidden template row once per entry. Rows are placed 55 units
 * apart by uiId, and each row past the eighth adds 55 to the scroll panel's bottom. SetUI clears
 * the old rows, highlights the chosen tab and sets the title before adding the rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ranking : MonoBehaviour
{
	public static Ranking instance;
	public RankingTag[] tag;
	public RankingTitle title;
	public GameObject CopyItem;
	public Transform Trans;
	public UIPanelController uiPanelController;

	private	Dictionary<int, GameObject> itemDic = new Dictionary<int, GameObject>();

	private void   DestroyitemDic()
	{
		foreach (GameObject t in itemDic.Values)
		{
			Destroy(t);
		}
		itemDic.Clear();
		uiPanelController.bottom = 0;
	}

	// Use this for initialization
	void Awake () {
		instance = this;
		// The template stays hidden at zero scale; AddItem gives each clone scale one.
		CopyItem.transform.localScale = Vector3.zero;
	}

	void Start () {

	}

	public void SetUI(Dictionary<int, RankingUIInfo.RankInfo> infoDic,int tagId,string titleTag1,string titleTag2)
	{
		DestroyitemDic();
		SetTag(tagId);
		title.SetUI(titleTag1,titleTag2);
		Trans.localPosition  = Vector3.zero;
		// Reads keys 0 to Count-1, so the dictionary must hold exactly those keys or the lookup
		// throws.
		for(int i = 0 ; i < infoDic.Count ; i ++)
		{
			AddItem(infoDic[i]);
		}
	}

	private void AddItem(RankingUIInfo.RankInfo info)
	{
		int id = info.uiId;
		GameObject itemObj=(GameObject)Instantiate(CopyItem) ;
		itemObj.transform.parent = Trans;
		itemObj.transform.localScale = new Vector3(1,1,1);
		itemObj.transform.localPosition = new Vector3(0,-55*id,0);
		
		RankingItem item=itemObj.GetComponent<RankingItem>();
		item.SetInfo(info);
		
		// A repeated uiId makes Add throw.
		itemDic.Add(id,itemObj);

		if(itemDic.Count > 8)
		{
			uiPanelController.bottom += 55;
		}
	}

	private void SetTag(int id)
	{
		for(int i = 0 ; i < tag.Length ; i ++)
		{
			if(i == id)
			{
				tag[i].IsSelect(true);
			}
			else
			{
				tag[i].IsSelect(false);
			}
		}
	}
}
