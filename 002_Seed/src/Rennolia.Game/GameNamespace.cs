namespace Rennolia.Game
{
    /// <summary>
    /// The namespace Rennolia.Game is named by using directives of some static table readers
    /// (s_npc_info, s_npc_multiple_info, s_multi_pets_info, s_name_player_info), none of which
    /// uses a type of it; a namespace exists only through a type declared in it.
    /// </summary>
    internal static class GameNamespace
    {
    }
}
