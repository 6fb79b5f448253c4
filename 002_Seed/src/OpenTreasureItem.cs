/*
 * One slot in the paged treasure grid: it shows an icon and a quality background, and it passes
 * drags on to OpenTreasureObjsController so that swiping over a slot turns the page.
 */
using UnityEngine;

public class OpenTreasureItem : MonoBehaviour {
	// 图标
	public DynamicTexture icon;
	// 质量背景
	public UISprite bg;
	// 碎片标识
	public UISprite iconChip;
	// 序号
	public int ItemID;
	// 物品ID
	public int objItemID = -1;

	public UILabel ItemNum;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Returns the slot to its empty look: an empty icon name and the first quality background, the
	/// same sprite SetQuality uses for unknown values.
	/// </summary>
	public void ClearInfo() {
		icon.SetTexture(string.Empty);
		bg.spriteName = "box1_bg";
	}

	public void SetIcon(string iconName) {
		icon.SetTexture(iconName);
	}

	/// <summary>
	/// 设置物品质量
	/// </summary>
	public void SetQuality(int quality) {
		string sprite = "box1_bg";
		// Unlisted quality values use box1_bg, matching OpenTreasureEffectItem.SetQuality.
		switch((EquipmentCommon.EquipQuality_E)quality) {
		case EquipmentCommon.EquipQuality_E.normal:
			sprite = "box1_bg";
			break;
		case EquipmentCommon.EquipQuality_E.green:
			sprite = "box2_bg";
			break;
		case EquipmentCommon.EquipQuality_E.blue:
			sprite = "box3_bg";
			break;
		case EquipmentCommon.EquipQuality_E.purple:
			sprite = "box4_bg";
			break;
		case EquipmentCommon.EquipQuality_E.orange:
			sprite = "box5_bg";
			break;
		case EquipmentCommon.EquipQuality_E.yellow:
			sprite = "box6_bg";
			break;
		default:
			sprite = "box1_bg";
			break;
		}

		bg.spriteName = sprite;
	}

	/// <summary>
	/// NGUI sends OnDrag to the object under the pointer, so dragging over any slot reaches the
	/// controller's paging logic.
	/// </summary>
	void OnDrag(Vector2 delta) {
		OpenTreasureObjsController.Instance.OnDrag(delta);
	}
}
