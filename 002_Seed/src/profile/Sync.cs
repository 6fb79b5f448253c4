using ProtoBuf;

namespace profile
{
    /// <summary>
    /// The server's push of a changed player value; the files use its kinds.
    /// </summary>
    [ProtoContract]
    public class Sync
    {
        /// <summary>
        /// Which player value changed.
        /// </summary>
        public enum SyncType
        {
            Experience = 1,
            Cash = 2,
            Premium = 3,
            Energy = 4,
            PetSoul = 5,
            Stamina = 6,
            Exploit = 7,
            BrandSoul = 8,
            CrossExperience = 9,
            Crystal = 10,
            COMBAT_POWER = 11,
            Sync_Developer = 12,
            Sync_Resource = 13,
        }
    }
}
