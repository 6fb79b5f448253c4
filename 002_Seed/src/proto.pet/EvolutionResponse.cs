using System.Collections.Generic;
using ProtoBuf;

namespace proto.pet
{
    /// <summary>
    /// Reply to MsgPet.SendEvolution when the pet evolved: the properties it gained.
    /// </summary>
    [ProtoContract]
    public class EvolutionResponse
    {
        [ProtoMember(1)]
        public int pet_id;
        [ProtoMember(2)]
        public List<PetPropMsg> props = new List<PetPropMsg>();
    }
}
