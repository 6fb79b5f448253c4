using ProtoBuf;

namespace profile
{
    /// <summary>
    /// The server's push of a changed player value: which value, its new amount and the change
    /// that led to it (negative when spent).
    /// </summary>
    [ProtoContract]
    public class Sync
    {
        [ProtoMember(1)]
        public SyncType type;
        [ProtoMember(2)]
        public long value;
        [ProtoMember(3)]
        public long change;
        /// <summary>With Sync_Resource: the resource's id and where the change came from (SyncSource).</summary>
        [ProtoMember(4)]
        public int resource_id;
        [ProtoMember(5)]
        public int resource_from;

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
