using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The boss's shout in battle (view "BossShout"); the PVE state registers it.
    /// </summary>
    class BossShoutFrame : GUIFrame
    {
    }
}
