
namespace gift
{
    /// <summary>
    /// Which points table an integral (leaderboard) request asks for.
    /// </summary>
    public enum IntegralType
    {
        INT_CONVERT_PET = 2,
    }
}
