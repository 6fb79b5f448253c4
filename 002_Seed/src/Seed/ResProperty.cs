namespace Seed
{
    /// <summary>
    /// The player's resources, by the resource code that prices, drop packets and sync tips use
    /// (5 and 13 are items, not resources).
    /// </summary>
    public enum ResProperty
    {
        PROPERTY_COIN = 2,
        PROPERTY_DIAMOND_BLUE = 3,
        PROPERTY_ESSENCE = 7,
        PROPERTY_DENOUNCE = 8,
        PROPERTY_PETSOUL = 9,
        PROPERTY_WORDSSOUL = 11,
        PROPERTY_STAMINA = 14,
    }
}
