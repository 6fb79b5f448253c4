namespace Seed
{
    /// <summary>
    /// Frame names used where a frame is registered, shown or closed.
    /// </summary>
    public class UIName
    {
        public const string Exchange = "Exchange";
        public const string PetOpenTreasure = "PetOpenTreasure";
        public const string PetPromote = "PetPromote";
    }
}
