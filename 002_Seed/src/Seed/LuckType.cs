namespace Seed
{
    /// <summary>
    /// Kinds of treasure draw, as the type column of s_treasure_info holds them.
    /// </summary>
    public enum LuckType
    {
        LuckType_Item = 1,
        LuckType_PetDiamond = 2,
    }
}
