using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The team members' head-up info in battle (view "TeamMembers"); the battle states register
    /// and show it.
    /// </summary>
    class TeamMembersFrame : GUIFrame
    {
    }
}
