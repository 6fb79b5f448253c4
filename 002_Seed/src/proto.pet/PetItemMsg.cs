using ProtoBuf;

namespace proto.pet
{
    /// <summary>
    /// How many of a pet item (material of promotion and evolution) the player owns.
    /// </summary>
    [ProtoContract]
    public class PetItemMsg
    {
        [ProtoMember(1)]
        public int item_id;
        [ProtoMember(2)]
        public int num;
    }
}
