namespace Seed
{
    /// <summary>
    /// Reports to the publishing platform's statistics. Without a platform SDK (this build) the
    /// reports are logged.
    /// </summary>
    public class PlatformStatistics
    {
        /// <summary>
        /// The player used up items: the item id and the (negative) count.
        /// </summary>
        public static void UseItem(string item, string count)
        {
            Debuger.Log("statistics use item " + item + " x" + count);
        }
    }
}
