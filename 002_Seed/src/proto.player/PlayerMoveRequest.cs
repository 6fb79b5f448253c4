using ProtoBuf;

namespace proto.player
{
    /// <summary>
    /// MsgPlayer.SendPlayerMove: reports where a player is (the position as x, y, z); stop is set
    /// when the player has stopped there.
    /// </summary>
    [ProtoContract]
    public class PlayerMoveRequest
    {
        [ProtoMember(1)]
        public int role_id;
        [ProtoMember(2)]
        public float x;
        [ProtoMember(3)]
        public float y;
        [ProtoMember(4)]
        public float z;
        [ProtoMember(5)]
        public bool stop;
    }
}
