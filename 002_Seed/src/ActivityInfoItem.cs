/*
 * Drives one reward slot's visuals: SetQuality maps a quality number to a background sprite name,
 * and SetEffect shows at most one effect transform while hiding the rest.
 */
using UnityEngine;

public class ActivityInfoItem : MonoBehaviour {
	
	public DynamicTexture icon;
	public UISprite bg;
	public UILabel numLab;
	public Transform[] effect = new Transform[5];
	
	public void SetQuality( int quality)
	{
		string bgname = "box1_bg";
		switch((EquipmentCommon.EquipQuality_E)quality)
		{
		case EquipmentCommon.EquipQuality_E.normal:
			bgname = "box1_bg";			
			break;
		case EquipmentCommon.EquipQuality_E.green:
			bgname = "box2_bg";			
			break;
		case EquipmentCommon.EquipQuality_E.blue:
			bgname = "box3_bg";			
			break;
		case EquipmentCommon.EquipQuality_E.purple:
			bgname = "box4_bg";			
			break;
		case EquipmentCommon.EquipQuality_E.orange:
			bgname = "box5_bg";
			break;
		case EquipmentCommon.EquipQuality_E.yellow:
			bgname = "box6_bg";			
			break;
		// Any value outside the six named qualities falls back to box1_bg.
		default:
			bgname = "box1_bg";
			break;
		}	
		
		bg.spriteName = bgname;
	}
	
	public void SetEffect( int id){
		for(int i = 0;i < effect.Length;i++)
		{
			// An id outside 0 to Length-1 matches no index, so every effect ends up hidden.
			if(i == id)
			{
				effect[i].gameObject.SetActive(true);
			}
			else{
				effect[i].gameObject.SetActive(false);
			}
		}
	}
}
