using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The guild battle status screen.
    /// </summary>
    public class GuildStatusView : MonoBehaviour
    {
        /// <summary>
        /// One line of the status list.
        /// </summary>
        public class StatusInfo
        {
        }
    }
}
