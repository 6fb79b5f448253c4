namespace Seed
{
    /// <summary>
    /// The page the equipment window opens on.
    /// </summary>
    public enum EquipTypeE
    {
        Strength,
    }
}
