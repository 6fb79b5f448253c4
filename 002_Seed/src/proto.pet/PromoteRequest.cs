using ProtoBuf;

namespace proto.pet
{
    /// <summary>
    /// MsgPet.SendPromote: promotes a pet; useDiamond covers a shortfall of material with diamonds.
    /// </summary>
    [ProtoContract]
    public class PromoteRequest
    {
        [ProtoMember(1)]
        public bool use_diamond;
        [ProtoMember(2)]
        public int pet_id;
    }
}
