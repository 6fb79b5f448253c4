using ProtoBuf;

namespace proto.player
{
    /// <summary>
    /// Pushed when a player or monster in the scene falls: its net id (a player's role id).
    /// </summary>
    [ProtoContract]
    public class PlayerDeadResponse
    {
        [ProtoMember(1)]
        public long net_id;
    }
}
