using UnityEngine;

/// <summary>
/// The duration row that replaces a fashion row: the item it costs, the two durations to choose
/// from, the time left (or the forever mark), and the buy and extend buttons.
/// </summary>
public class FashionTimeItem : MonoBehaviour
{
    public int id;
    public int itemid;
    public int type;
    public DynamicTexture icon;
    public UILabel itemname;
    public UILabel count;
    public UILabel day1;
    public UILabel day2;
    public UILabel time;
    public Transform forever;
    public Transform limit;
    public NGUIButtonEvent buybutton;
    public NGUIButtonEvent delaybutton;
}
