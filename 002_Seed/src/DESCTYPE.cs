/// <summary>
/// The description line of a recharge item.
/// </summary>
public enum DESCTYPE
{
    COINPACKAGE,
    COINPACKAGE_FIRST,
    MONTHCARD,
    MONTHCARD_LEFTDAY,
}
