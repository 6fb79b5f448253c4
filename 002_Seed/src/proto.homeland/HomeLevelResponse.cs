using ProtoBuf;

namespace proto.homeland
{
    /// <summary>
    /// Sent by the server when the player's homeland level or experience changes.
    /// </summary>
    [ProtoContract]
    public class HomeLevelResponse
    {
        [ProtoMember(1)]
        public int home_level;
        [ProtoMember(2)]
        public int exp;
    }
}
