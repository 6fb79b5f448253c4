namespace Seed
{
    /// <summary>
    /// Constants of the game's rules.
    /// </summary>
    public class GameConstant
    {
        /// <summary>The festival activity's integral ranking (a gift.IntegralType value).</summary>
        public const int INTEGRAL_TYPE_FESTIVAL = 1;
    }
}
