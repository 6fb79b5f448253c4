using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// Reports to the publishing platform's statistics. Without a platform SDK (this build) each
    /// report is kept in Reports, in order, and logged.
    /// </summary>
    public class PlatformStatistics
    {
        /// <summary>
        /// The reports made, e.g. "UseItem 1001 -2".
        /// </summary>
        public static readonly List<string> Reports = new List<string>();

        /// <summary>
        /// The player used up items: the item id and the (negative) count.
        /// </summary>
        public static void UseItem(string item, string count)
        {
            Reports.Add("UseItem " + item + " " + count);
            Debuger.Log("statistics use item " + item + " x" + count);
        }
    }
}
