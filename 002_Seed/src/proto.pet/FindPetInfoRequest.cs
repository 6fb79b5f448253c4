using ProtoBuf;

namespace proto.pet
{
    /// <summary>
    /// MsgPet.SendFindPetInfo: asks for the pets (0 for all).
    /// </summary>
    [ProtoContract]
    public class FindPetInfoRequest
    {
        [ProtoMember(1)]
        public int pet_id;
    }
}
