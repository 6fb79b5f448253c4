using ProtoBuf;

namespace profile
{
    /// <summary>
    /// MsgProfile.SendProfileInfo: asks for a player's profile (-1 for the player's own).
    /// </summary>
    [ProtoContract]
    public class ProfileInfoRequest
    {
        [ProtoMember(1)]
        public int role_id;
    }
}
