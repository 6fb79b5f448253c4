/*
 * Holds the widgets of a jewel upgrade panel, publishes the latest awakened instance as Instance,
 * and maps a quality value to its frame sprite.
 */
using UnityEngine;

public class EquipJewelUp : MonoBehaviour {
	//  EquipJewelUp
	public UILabel Namelabel;
	public DynamicTexture Icon;
	public UILabel CostNumLab;
	public UISprite qualityBg;
	public static EquipJewelUp Instance = null;
	void Awake()
    {
        Instance = this;
    }
	
	/// <summary>
	/// Unknown quality values hit the empty default case and keep the initial box1_bg.
	/// </summary>
	public void SetQuality(int quality)
	{
		string q = "box1_bg";
		switch ((EquipmentCommon.EquipQuality_E)quality)
		{
		case EquipmentCommon.EquipQuality_E.normal:
			q = "box1_bg";
			break;
		case EquipmentCommon.EquipQuality_E.green:
			q = "box2_bg";
			break;
		case EquipmentCommon.EquipQuality_E.blue:
			q = "box3_bg";
			break;
		case EquipmentCommon.EquipQuality_E.purple:
			q = "box4_bg";
			break;
		case EquipmentCommon.EquipQuality_E.orange:
			q = "box5_bg";
			break;
		case EquipmentCommon.EquipQuality_E.yellow:
			q = "box6_bg";
			break;
		default:
			break;
		}

		qualityBg.spriteName = q;
	}
}
