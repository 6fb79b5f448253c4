namespace Seed
{
    /// <summary>
    /// How a title is drawn (s_title_info.titile_type); 0 is no title.
    /// </summary>
    public enum TitleResType
    {
        TEXT = 1,
    }
}
