using ProtoBuf;

namespace proto.pet
{
    /// <summary>
    /// A pet property (id in s_common_properties_info) before an evolution, and what the
    /// evolution added to it.
    /// </summary>
    [ProtoContract]
    public class PetPropMsg
    {
        [ProtoMember(1)]
        public int type;
        [ProtoMember(2)]
        public int value;
        [ProtoMember(3)]
        public int add;
    }
}
