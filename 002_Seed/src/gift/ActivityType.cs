
namespace gift
{
    /// <summary>
    /// The kind of a recharge event tab. ActivityFrame also compares the raw numbers: 3 is the fund,
    /// 6 the VIP card (taken here as the month card), 12 the online award.
    /// </summary>
    public enum ActivityType
    {
        ActivityType_MonthCard = 6,
        ActivityType_OnlineAward = 12,
    }
}
