
namespace gift
{
    /// <summary>
    /// What the button of an event (or of one of its reward tiers) offers.
    /// </summary>
    public enum ActivityButton
    {
        ActivityButton_None = 0,
        ActivityButton_Receive = 1,
        ActivityButton_TimesUp = 2,
        ActivityButton_CantReceive = 3,
        ActivityButton_Purchase = 4,
        ActivityButton_Recharge = 5,
    }
}
