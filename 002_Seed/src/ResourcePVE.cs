/*
 * Builds a vertical list of resource-dungeon rows by cloning a hidden template under Trans. It
 * also grows the scroll panel's bottom edge once there are more rows than fit, and it keeps each
 * created row in resourcelist.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResourcePVE : MonoBehaviour
{
	private void Awake()
	{
		Instance = this;
		// The template is hidden by scaling it to zero; each clone gets its scale set back to one.
		CopyItem.transform.localScale = Vector3.zero;
	}

	private void Start()
	{
	}

	public static ResourcePVE Instance = null;

	public GameObject CopyItem;

	public Transform Trans;

	public UIPanelController uiPanelController;

	private List<ResourceItem> resourcelist = new List<ResourceItem>();

	public void AddItem(int mapId, string title, string description, string icon, string button, string freetime,
		string cost, string level, bool isEnable)
	{
		int id = resourcelist.Count;
		GameObject child = Instantiate(CopyItem) as GameObject;
		child.transform.parent = Trans;
		child.transform.localScale = new Vector3(1, 1, 1);
		// Rows are stacked 165 units apart by creation order. For example, the third row (id 2)
		// sits at y = -330.
		child.transform.localPosition = new Vector3(0, -165 * id, 0);
		ResourceItem item = child.GetComponent<ResourceItem>();
		item.Title.text = title;
		item.Description.text = description;
		item.ButtonTitle.text = button;
		item.FreeTimes.text = freetime;
		item.CostStamina.text = cost;
		item.buttonEvent.Tag = mapId.ToString();
		item.Level.text = level;
		item.Icon.SetTexture(icon);
		item.name = id.ToString();
		// Both the action area and the level requirement are hidden first, then exactly one is
		// shown: the action area when the row is enabled, the level label otherwise.
		item.Operation.transform.localScale = Vector3.zero;
		item.Level.transform.localScale = Vector3.zero;
		if (isEnable)
		{
			item.Operation.localScale = new Vector3(1, 1, 1);
		}
		else
		{
			item.Level.transform.localScale = new Vector3(1, 1, 1);
		}
		resourcelist.Add(item);
		// The first three rows fit without growing the panel; each row after that adds 165 to its
		// bottom edge.
		if (resourcelist.Count > 3)
		{
			uiPanelController.bottom += 165;
		}
	}
}
