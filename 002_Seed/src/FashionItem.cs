using UnityEngine;

/// <summary>
/// One cosmetic row of the profile's fashion list (type 1 clothes, 2 weapons): its name, three
/// property lines, its price, and the try-on, equip and remove buttons.
/// </summary>
public class FashionItem : MonoBehaviour
{
    public int id;
    public int type;
    public UILabel fashionname;
    public UILabel prop1;
    public UILabel prop2;
    public UILabel prop3;
    public UILabel money;
    public DynamicTexture icon;
    public DynamicTexture moneyicon;
    public GameObject tryobj;
    public NGUIButtonEvent takeonbutton;
    public NGUIButtonEvent takeoffbutton;
}
