/// <summary>
/// The logo shown on a recharge item.
/// </summary>
public enum LOGOTYPE
{
    DISCOUNT,
    DOUBLE,
    NONE,
}
