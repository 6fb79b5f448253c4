namespace Seed
{
    /// <summary>
    /// The player's careers, as localUserData.Career and the tables' requireCareer hold them
    /// (1 monkey, 2 tiger, 3 rabbit, 4 bull).
    /// </summary>
    public enum Career
    {
        POLICY = 1,
        CHU = 2,
        TU = 3,
        GHOST = 4,
    }
}
