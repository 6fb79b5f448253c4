using ProtoBuf;

namespace proto.pet
{
    /// <summary>
    /// MsgPet.SendEvolution: evolves a pet to its next quality.
    /// </summary>
    [ProtoContract]
    public class EvolutionRequest
    {
        [ProtoMember(1)]
        public int pet_id;
    }
}
