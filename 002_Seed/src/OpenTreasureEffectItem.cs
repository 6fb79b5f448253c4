/*
 * Holds the visual parts of one revealed card, maps an equipment quality value to a background
 * sprite, and forwards the card's finished tween back to OpenTreasureEffect together with the
 * card's index.
 */
using UnityEngine;

public class OpenTreasureEffectItem : MonoBehaviour {
	// 图标
	public DynamicTexture icon;
	// 质量背景
	public UISprite bg;
	// 碎片标识
	public UISprite iconChip;
	public UISprite effectBg;
	// 序号
	public int ItemID;
	// 物品ID
	public int objItemID = -1;

	public ParticleSystem effectPs;
	public bool needEffectBg = false;

	public string Title = string.Empty;
	public UILabel ItemNum;

	/// <summary>
	/// 设置物品质量
	/// </summary>
	public void SetQuality(int quality) {
		string sprite = "box1_bg";
		// Any value outside the listed qualities falls back to box1_bg, the same sprite as normal.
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
	/// 移动完成
	/// </summary>
	public void OnMoveComplete() {
		// iTween calls this on the card's own GameObject when a move naming OnMoveComplete
		// finishes; passing ItemID tells the shared controller which card landed.
		OpenTreasureEffect.Instance.OnMoveComplete(ItemID);
	}
}
