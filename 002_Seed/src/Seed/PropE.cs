namespace Seed
{
    /// <summary>
    /// Pet properties, by their id in s_common_properties_info (the same ids as
    /// PropertiesType.PlayerAttribute).
    /// </summary>
    public enum PropE
    {
        criticalDamage = 8,
    }
}
