using ProtoBuf;

namespace proto.homeland
{
    /// <summary>
    /// MsgHomeland.RequestHomePage: asks for a player's homeland.
    /// </summary>
    [ProtoContract]
    public class HomePageRequest
    {
        [ProtoMember(1)]
        public int role_id;
    }
}
