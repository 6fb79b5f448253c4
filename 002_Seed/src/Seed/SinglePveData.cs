namespace Seed
{
    /// <summary>
    /// Single-player PVE state: the map the player is on, its type, and the stars and time of the
    /// battle being played there.
    /// </summary>
    public class SinglePveData
    {
        public int curMapId;
        public int map_type;
        public int Star;
        /// <summary>Seconds the battle has taken.</summary>
        public float mapTime;
    }
}
