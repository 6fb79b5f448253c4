
namespace lib
{
    /// <summary>
    /// The id of a resource (the second number beside ItemType_Resource).
    /// </summary>
    public enum ResourceType
    {
        Verve = 1,
        ResourceType_PetFragment = 2,
    }
}
