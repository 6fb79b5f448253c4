namespace Seed
{
    /// <summary>
    /// Resource kinds, as the type column of s_resources_info holds them.
    /// </summary>
    public enum ResourceType
    {
        Verve = 21,
        ResourceType_PetFragment = 22,
    }
}
