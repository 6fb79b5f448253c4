using System.Collections.Generic;
using ProtoBuf;

namespace proto.pet
{
    /// <summary>
    /// Reply to MsgPet.SendFindPetInfo: the player's pets, the pet items owned and the VIP level
    /// from which a promotion may use diamonds.
    /// </summary>
    [ProtoContract]
    public class FindPetInfoResponse
    {
        [ProtoMember(1)]
        public List<PetMsg> pets = new List<PetMsg>();
        [ProtoMember(2)]
        public List<PetItemMsg> items = new List<PetItemMsg>();
        [ProtoMember(3)]
        public int promote_vip;
    }
}
