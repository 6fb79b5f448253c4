namespace Seed
{
    /// <summary>
    /// The answer of the select dialog: 1 for its first button, 2 for its second.
    /// </summary>
    public delegate void SelectCallBack(int id);
}
