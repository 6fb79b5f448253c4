using System.Collections;

namespace Seed
{
    /// <summary>
    /// Checks on values from the server's answers.
    /// </summary>
    public class SysUtil
    {
        /// <summary>
        /// Whether a field of an answer holds something: not null, and a list not empty.
        /// </summary>
        public static bool HasValue(object value)
        {
            if (value == null)
            {
                return false;
            }
            ICollection collection = value as ICollection;
            if (collection != null)
            {
                return collection.Count > 0;
            }
            return true;
        }
    }
}
