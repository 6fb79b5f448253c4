
namespace lib
{
    /// <summary>
    /// The resource kinds counted by CommonTools.GetResNum.
    /// </summary>
    public enum ResType
    {
        RTDiamond = Seed.ResProperty.PROPERTY_DIAMOND_BLUE,
    }
}
