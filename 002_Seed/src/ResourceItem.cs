/*
 * Holds the UI references for one resource-dungeon row. ResourcePVE.AddItem clones this row and
 * fills it in.
 */
using UnityEngine;

public class ResourceItem : MonoBehaviour
{
	public UILabel Title;

	public UILabel Description;

	public UILabel ButtonTitle;

	public UILabel FreeTimes;

	public UILabel CostStamina;

	public UILabel Level;

	public DynamicTexture Icon;

	public NGUIButtonEvent buttonEvent;

	public Transform Operation;
}
