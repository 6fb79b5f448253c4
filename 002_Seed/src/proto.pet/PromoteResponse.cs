using System.Collections.Generic;
using ProtoBuf;

namespace proto.pet
{
    /// <summary>
    /// Reply to MsgPet.SendPromote: whether the promotion succeeded, and the pet items whose
    /// count it changed.
    /// </summary>
    [ProtoContract]
    public class PromoteResponse
    {
        [ProtoMember(1)]
        public bool success;
        [ProtoMember(2)]
        public List<PetItemMsg> items = new List<PetItemMsg>();
    }
}
