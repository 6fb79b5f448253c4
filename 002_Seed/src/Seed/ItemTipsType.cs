namespace Seed
{
    /// <summary>
    /// Kinds of item tips; the normal small tip is the one the item type 5 asks for.
    /// </summary>
    public enum ItemTipsType
    {
        Show_Small_Tips_Normal = 5,
    }
}
