using ProtoBuf;

namespace lib
{
    /// <summary>
    /// The item message; the files use only its big-type constants.
    /// </summary>
    [ProtoContract]
    public class Item
    {
        /// <summary>
        /// The big type of an item (s_item_info.bigtype); 3 marks a fragment.
        /// </summary>
        public enum ItemBigType
        {
            CHIP = 3,
        }
    }
}
