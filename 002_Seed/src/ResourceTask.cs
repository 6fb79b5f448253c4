/*
 * Builds the resource task screen from two hidden templates. AddResource lays out main entries
 * left to right in steps of 260 units from the MainItem template's position. AddItem places stage
 * entries in a two-row grid under Trans_Move and extends the scroll panel as columns are added.
 * ClearItem destroys only the stage entries, resets the panel and moves the scroll content back to
 * the origin; main entries stay in place.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResourceTask : MonoBehaviour
{
	private void Awake()
	{
		Instance = this;
		// Both templates are hidden by zero scale; every clone is set back to Vector3.one.
		MainItem.transform.localScale = Vector3.zero;
		CopyItem.transform.localScale = Vector3.zero;
	}

	private void Start()
	{
	}

	public static ResourceTask Instance = null;

	public GameObject MainItem;

	public GameObject CopyItem;

	public UILabel Label_Stamina;

	public UILabel Label_CoolTitle;

	public UILabel Label_CoolTime;

	public UILabel Label_RemainTimes;

	public Transform Trans_Main;

	public Transform Trans_Content;

	public Transform Trans_Move;

	public UIPanelController uiPanelController;

	private List<ResourceTaskMainItem> MainItemList = new List<ResourceTaskMainItem>();

	private List<ResourceTaskItem> ItemList = new List<ResourceTaskItem>();

	public void AddResource(string function, string name, string icon, string description, string level, string drop_bg,
		string drop_icon, bool drop_isFragment, string drop_tag)
	{
		GameObject child = Instantiate(MainItem) as GameObject;
		child.transform.parent = MainItem.transform.parent;
		child.transform.localScale = Vector3.one;
		// Example: the third main entry (count 2) sits 520 units to the right of the template.
		child.transform.localPosition = MainItem.transform.localPosition + new Vector3(MainItemList.Count*260, 0, 0);
		ResourceTaskMainItem item = child.GetComponent<ResourceTaskMainItem>();
		item.Name.text = name;
		item.Description.text = description;
		item.Icon.SetTexture(icon);
		item.Button_Enter.Tag = function;
		item.Enable = level;

		item.Bg.SetTexture("pet_bg");
		item.Item_Icon.SetTexture(drop_icon);
		item.Item_Bg.spriteName = drop_bg;
		// The fragment marker stays visible on the clone unless the drop is not a fragment.
		if (!drop_isFragment)
		{
			item.Item_IsFragment.localScale = Vector3.zero;
		}
		item.Button_Item.Tag = drop_tag;
		MainItemList.Add(item);
	}

	public void AddItem(int star, int stamina, string level, string icon, int map_id)
	{
		int id = ItemList.Count;
		GameObject child = Instantiate(CopyItem) as GameObject;

		child.transform.parent = Trans_Move;
		child.transform.localScale = Vector3.one;
		// Entries fill columns two at a time: even ids go on the top row and odd ids go 240 units
		// lower, with each column 235 units apart. For example, id 5 goes to column 2 at (245,
		// -240).
		child.transform.localPosition = new Vector3(-225 + 235*(id/2), id%2 == 0 ? 0 : -240, 0);
		ResourceTaskItem item = child.GetComponent<ResourceTaskItem>();
		item.Stamina.text = stamina.ToString();

		item.Icon.SetTexture(icon);
		// star must be between 1 and the length of Stars (seven slots by default), otherwise the
		// index is out of range.
		item.Stars[star - 1].localScale = Vector3.one;

		item.Enable = level;

		item.Button_Enter.Tag = map_id.ToString();
		item.Bg.SetTexture("pet_bg");
		// The panel grows only when a new column starts: by 140 at id 6, which opens the fourth
		// column, and by 260 at each later even id.
		if (id%2 == 0)
		{
			if (id == 6)
			{
				uiPanelController.bottom -= 140;
			}
			else if (id > 6)
			{
				uiPanelController.bottom -= 260;
			}
		}
		ItemList.Add(item);
	}

	public void ClearItem()
	{
		// DestroyImmediate removes each clone right away, so a refill in the same frame starts
		// from an empty grid.
		for (int i = 0, max = ItemList.Count; i < max; i++)
		{
			DestroyImmediate(ItemList[i].gameObject);
		}
		ItemList.Clear();
		uiPanelController.bottom = 0;
		Trans_Move.transform.localPosition = Vector3.zero;
	}
}
