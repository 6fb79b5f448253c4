
namespace ranking
{
    /// <summary>
    /// The leaderboards.
    /// </summary>
    public enum RankingType
    {
        LEVEL = 1,
        CRACK = 2,
        COMB = 3,
        ATHENA = 4,
        ARENA = 5,
    }
}
