/*
 * Fills an equipment cultivation panel. It sets a book slot and three resource slots, a VIP gate,
 * the current level badges, the item name and the shared maximum for the three attributes. Each
 * background sprite is sized from its label's width after the text is set, with a fixed margin.
 * The two paired-object setters always leave exactly one object of each pair active.
 */
using UnityEngine;

public class EquipCulture : MonoBehaviour {

	public UILabel CurNameLab;
	public UISprite CurNameBg;
	
	public UILabel CurLevelLab;
	public UISprite CurLevelBg;
	
	public UISprite CurItemIcon;

    public UILabel PropLab;//培养属性加成
    public UILabel PropNameLab;//培养属性名

	public UILabel ForceLab;
	public UILabel MaxForceLab;
	
	public UILabel TheurgyLab;
	public UILabel MaxTheurgyLab;
	
	public UILabel SpiritLab;
	public UILabel MaxSpiritLab;
	
	public UISprite BookIcon;
	public UILabel BookVal;
	public UISprite BookBg;
	public UILabel BookName;
	
	public UISprite Res1Icon;
	public UILabel Res1Val;
	public UISprite Res1Bg;
	public UILabel Res1Name;

    public UISprite Res2Icon;
    public UILabel Res2Val;
    public UISprite Res2Bg;
    public UILabel Res2Name;

    public UILabel Res3Name;
    public UISprite Res3Icon;
    public UILabel Res3Val;
    public UISprite Res3Bg;

	public UILabel Coin;

    public UISprite CheckUseCoin;

    public UILabel NeedVipLevel;
	public GameObject NoVipObj;
	public GameObject VipObj;

    public GameObject CanCultureObj;
    public GameObject NoCultureObj;

    public UILabel NoCurLevelLab;
    public UISprite NoCurLevelBg;
    public UISprite NoCurItemIcon;

	void Awake()
    {
    }

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Type 0 fills the book slot and types 1 to 3 fill resource slots 1 to 3; any other type
	/// changes nothing. The background is the label width plus 10, so a 40-wide label gives a
	/// 50-wide background.
	/// </summary>
	public void SetRes(int type, string num, string name, string icon)
	{
		switch (type)
		{
		case 0:
			BookVal.text = num;
			BookBg.width = BookVal.width + 10;
			BookName.text = name;
			BookIcon.spriteName = icon;
			break;
		case 1:
			Res1Val.text = num;
			Res1Bg.width = Res1Val.width + 10;
			Res1Name.text = name;
			Res1Icon.spriteName = icon;
			break;
        case 2:
            Res2Val.text = num;
            Res2Bg.width = Res2Val.width + 10;
            Res2Name.text = name;
            Res2Icon.spriteName = icon;
            break;
        case 3:
            Res3Val.text = num;
            Res3Bg.width = Res3Val.width + 10;
            Res3Name.text = name;
            Res3Icon.spriteName = icon;
            break;
		}
	}
	
	/// <summary>
	/// The required VIP level is written only in the non-VIP branch; when isVip is true, the label
	/// keeps its old text.
	/// </summary>
	public void SetVip(bool isVip,int needVip)
	{
		if(isVip)
		{
			NoVipObj.SetActive(false);
			VipObj.SetActive(true);
		}
		else
		{
			NoVipObj.SetActive(true);
			VipObj.SetActive(false);
			NeedVipLevel.text = needVip.ToString();
		}
	}
	
	/// <summary>
	/// Level 0 empties the label and hides its background. Any other level sizes the badge to the
	/// label width plus 15, so a 12-wide "5" gives 27.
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
    /// Does the same as SetLevel, but for the badge shown in the state where the item cannot be
    /// cultivated.
    /// </summary>
    public void SetNoCanLevel(int lv)
    {
        if (lv == 0)
        {
            NoCurLevelLab.text = string.Empty;
            NoCurLevelBg.enabled = false;
        }
        else
        {
            NoCurLevelLab.text = lv.ToString();
            NoCurLevelBg.enabled = true;
            NoCurLevelBg.width = NoCurLevelLab.width + 15;
        }
    }

    public void SetCanCulture(bool isCanCulture)
    {
        if (isCanCulture)
        {
            CanCultureObj.SetActive(true);
            NoCultureObj.SetActive(false);
        }
        else 
        {
            CanCultureObj.SetActive(false);
            NoCultureObj.SetActive(true);
        }
    }
	
	/// <summary>
	/// The name background gets a wider margin of 60, so a 100-wide name gives a 160-wide
	/// background.
	/// </summary>
	public void SetName(string name)
	{
		CurNameLab.text = name;
		CurNameBg.width = CurNameLab.width + 60;
	}
	
	/// <summary>
	/// All three attributes share one maximum value.
	/// </summary>
	public void SetMaxProp(int maxProp)
	{
		MaxForceLab.text = maxProp.ToString();
		MaxTheurgyLab.text = maxProp.ToString();
		MaxSpiritLab.text = maxProp.ToString();
	}
}
