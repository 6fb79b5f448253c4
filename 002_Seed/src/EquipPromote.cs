/*
 * Fills an equipment promotion panel showing the current and the next item. Each item has an icon
 * loaded through DynamicTexture, a level badge and a quality frame. The panel also has indexed
 * property rows, orange and yellow bonus rows and two cost slots. It toggles between the
 * can-promote and cannot-promote views and enables the promote button. Every quality setter maps
 * the same six qualities to box1_bg through box6_bg.
 */
using UnityEngine;

public class EquipPromote : MonoBehaviour {
	
	public UILabel CurNameLab;
	public UISprite CurNameBg;
	
	public UILabel CurLevelLab;
	public UISprite CurLevelBg;
	
	public DynamicTexture CurItemIcon;
	public UISprite CurBg;
	
	public UILabel NextLevelLab;
	public UISprite NextLevelBg;
	
	public DynamicTexture NextItemIcon;
	public UISprite NextBg;

	public UILabel[] PropLab;
	public UILabel[] PropNameLab;
	public UILabel[] AddPropLab;

    #region 获得属性加成
    public UILabel[] OrangePropName;
    public UILabel[] OrangePropLab;
    public UILabel[] YellowPropName;
    public UILabel[] YellowPropLab;
    #endregion
	
	public DynamicTexture BookIcon;
	public UILabel BookVal;
	public UISprite BookBg;
	public UILabel BookName;

    public UISprite BookQualityIcon;
    
	public Transform bookTran;
	
	public DynamicTexture Res1Icon;
	public UILabel Res1Val;
	public UISprite Res1Bg;
    public UILabel Res1Name;
    public UISprite Res1QualityIcon;
	
	public GameObject NoProtomeObj;
	public GameObject CanProtomeObj;
	public NGUIButtonEvent BtnEvent;

    public UILabel NoProtomeHintL;
    public UILabel NoProtomeHintR;
	// Use this for initialization
	void Awake () {
	}
	
	void Start () {
	
	}

	void Update () {
	
	}
	
	/// <summary>
	/// The quality frame is resolved before the slot is chosen. Type 0 fills the book slot, and
	/// every other type, negative ones included, fills slot 1. The value background is the label
	/// width plus 10.
	/// </summary>
	public void SetRes(int type, string num, string name, string icon, int quality)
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
		
		if (type == 0)
		{
			BookVal.text = num;
			BookBg.width = BookVal.width + 10;
			BookName.text = name;
			BookIcon.SetTexture(icon);
			BookQualityIcon.spriteName = q;
		}
		else
		{
			Res1Val.text = num;
			Res1Bg.width = Res1Val.width + 10;
			Res1Name.text = name;
			Res1Icon.SetTexture(icon);
			Res1QualityIcon.spriteName = q;
		}
	}
	
	/// <summary>
	/// The scale is applied directly, so Vector3.zero hides the book slot while keeping it active.
	/// </summary>
	public void SetBookScale(Vector3 scale)
	{
		bookTran.localScale = scale;
	}
	
	/// <summary>
	/// Exactly one of the two views is active after each call.
	/// </summary>
	public void SetHasProtomeItem(bool hasItem)
	{
		if(hasItem)
		{
			CanProtomeObj.SetActive(true);
			NoProtomeObj.SetActive(false);
		}
		else
		{
			CanProtomeObj.SetActive(false);
			NoProtomeObj.SetActive(true);
		}
	}
	
	/// <summary>
	/// Level 0 empties the label and hides its background. Otherwise the badge is the label width
	/// plus 15.
	/// </summary>
	public void SetLevel(int lv)
	{
		if (lv == 0)
		{
			CurLevelLab.text = string.Empty;
			CurLevelBg.enabled = false;
		}
		else 
		{
			CurLevelLab.text = lv.ToString();
			CurLevelBg.enabled = true;
			CurLevelBg.width = CurLevelLab.width + 15;
		}
	}
	
	/// <summary>
	/// Applies the same rule as SetLevel to the next-level badge.
	/// </summary>
	public void SetNextLevel(int lv)
	{
		if (lv == 0)
		{
			NextLevelLab.text = string.Empty;
			NextLevelBg.enabled = false;
		}
		else 
		{
			NextLevelLab.text = lv.ToString();
			NextLevelBg.enabled = true;
			NextLevelBg.width = NextLevelLab.width + 15;
		}
	}
	
	public void SetIcon(string icon)
	{
		CurItemIcon.SetTexture(icon);
	}
	
	/// <summary>
	/// Unknown quality values fall back to box1_bg.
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
			q = "box1_bg";
			break;
		}
		
		CurBg.spriteName = q;
	}
	
	public void SetNextIcon(string icon)
	{
		NextItemIcon.SetTexture(icon);
	}
	
	/// <summary>
	/// Uses the same mapping as SetQuality, applied to the next item's frame.
	/// </summary>
	public void SetNextQuality(int quality)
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
			q = "box1_bg";
			break;
		}
		
		NextBg.spriteName = q;
	}
	
	/// <summary>
	/// The name background gets a margin of 60 around the label width.
	/// </summary>
	public void SetName(string name)
	{
		CurNameLab.text = name;
		CurNameBg.width = CurNameLab.width + 60;
	}
	
	/// <summary>
	/// One index addresses all three arrays together, so it must be within the bounds of each;
	/// otherwise the access throws IndexOutOfRangeException.
	/// </summary>
	public void SetProp(int index, string name, string prop, string addProp)
	{
		PropLab[index].text = prop;
		PropNameLab[index].text = name;
		AddPropLab[index].text = addProp;
	}

    /// <summary>
    /// The index must be within both orange arrays.
    /// </summary>
    public void SetOrangeProp(int index, string name, string prop)
    {
        OrangePropName[index].text = name;
        OrangePropLab[index].text = prop;
    }

    /// <summary>
    /// The index must be within both yellow arrays.
    /// </summary>
    public void SetYellowProp(int index, string name, string prop)
    {
        YellowPropName[index].text = name;
        YellowPropLab[index].text = prop;
    }
	
	/// <summary>
	/// Only sets the ButtonEnable flag; what that does to the button is decided inside
	/// NGUIButtonEvent.
	/// </summary>
	public void SetCanPromote(bool isEnable)
	{
		BtnEvent.ButtonEnable = isEnable;
	}
	
}
