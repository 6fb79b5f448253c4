using UnityEngine;
using System.Collections.Generic;

public class EquipJewelItems : MonoBehaviour {

	public static EquipJewelItems Instance = null;
	public GameObject CopyItem;
	public List<EquipJewelItem> EquipJewelItemsList = new List<EquipJewelItem>();
	public float FrameHeight = 105;
	
	public GameObject mClickItemEffect;
	public GameObject bottomEffect;
	private float topLimitHeight;

	// Use this for initialization
	void Awake () {
	    Instance = this;
	}
	
	/// <summary>
	/// With zero items the click effect stays where it is. Items stack down by FrameHeight, for
	/// example item 2 at y = -210 with the default 105.
	/// </summary>
	public void CreateItems(int count)
	{
		int i;
		for(i = 0;i<count;i++)
		{
			GameObject go = Instantiate(CopyItem) as GameObject;
			go.transform.parent = CopyItem.transform.parent;
			go.transform.localScale = new Vector3(1,1,1);
			go.transform.localPosition = new Vector3(0,-i*FrameHeight,0); 
			EquipJewelItem it = go.GetComponent<EquipJewelItem>();
			it.Id = i;
			it.name = "item_" + i;
			EquipJewelItemsList.Add(it);
		}
		if (EquipJewelItemsList.Count > 0)
			SetClickItemEffect(EquipJewelItemsList[0].transform.position);
		CopyItem.transform.localScale = Vector3.zero;
		// Allows scrolling until the last five items are in view; with 8 items the limit is 3 *
		// 105 = 315. With five or fewer items it is zero.
		topLimitHeight = Mathf.Max(0, (EquipJewelItemsList.Count - 5) * FrameHeight);
        bottomEffect.SetActive(true);
	}

	public void SetClickItemEffect(Vector3 pos)
	{
		mClickItemEffect.transform.position = pos;
        
	}

	public void SetClickItemEffectByIndex(int index)
	{
		SetClickItemEffect(EquipJewelItemsList[index].transform.position);
	}

	public void OnDrag(Vector2 delta)
	{
		// Moves under 5 units vertically are ignored to avoid jitter.
		if (Mathf.Abs(delta.y) > 5)
		{
			if (delta.y < 0)
			{
				MoveBottom(delta.y);
			}
			else 
			{
				MoveTop(delta.y);
			}
		}
	}
	
	public void MoveBottom(float deltaVal)
	{
        bottomEffect.SetActive(true);
		Vector3 pos = transform.localPosition;
		pos.y += deltaVal;
		// The list cannot scroll below its starting position.
		if (pos.y < 0)
		{
			pos.y = 0;
		}
		transform.localPosition = pos;
	}
	
	public void MoveTop(float deltaVal)
	{
		Vector3 pos = transform.localPosition;
		pos.y += deltaVal;
		// Reaching the top limit hides the bottom effect; scrolling back down shows it again.
		if (pos.y > topLimitHeight)
		{
			pos.y = topLimitHeight;
            bottomEffect.SetActive(false);
		}
		transform.localPosition = pos;
	}
	
	public void ClickMoveTop()
	{
		// Scrolls up by three item heights, still limited by topLimitHeight.
		MoveTop(FrameHeight * 3);
	}	
}
