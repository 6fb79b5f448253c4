using ProtoBuf;

namespace proto
{
    /// <summary>
    /// Common equipment definitions; the files use its quality enum.
    /// </summary>
    [ProtoContract]
    public class EquipmentCommon
    {
        /// <summary>
        /// Equipment quality, from plain to the best.
        /// </summary>
        public enum EquipQuality_E
        {
            normal = 1,
            green = 2,
            blue = 3,
            purple = 4,
            orange = 5,
            yellow = 6,
        }
    }
}
