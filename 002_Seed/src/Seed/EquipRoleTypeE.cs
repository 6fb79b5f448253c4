namespace Seed
{
    /// <summary>
    /// Whose equipment the equipment window opens on.
    /// </summary>
    public enum EquipRoleTypeE
    {
        Role,
    }
}
