namespace Seed
{
    /// <summary>
    /// The tabs of the pet window, by their index in the tab bar.
    /// </summary>
    public enum PetTapPanel
    {
        PET = 0,
        SYNTHESISE = 1,
        OPENTREASURE = 2,
        PETBAG = 3,
        DEGRADE = 4,
        PETDEFEND = 5,
    }
}
