/// <summary>
/// Shared equipment definitions.
/// </summary>
public class EquipmentCommon
{
    /// <summary>
    /// Item quality as the item table holds it: 1 normal to 6 yellow, matching the box1..box6
    /// frames.
    /// </summary>
    public enum EquipQuality_E
    {
        normal = 1,
        green = 2,
        blue = 3,
        purple = 4,
        orange = 5,
        yellow = 6,
    }
}
