using ProtoBuf;

namespace proto.samsara
{
    /// <summary>
    /// The reply to MsgSamsara.SendGetSamsara: the floor the player fights on
    /// (s_samsara_tower_floor id), the floor of the reward to come and the health left from the
    /// floor before.
    /// </summary>
    [ProtoContract]
    public class GetSamsaraResponse
    {
        [ProtoMember(1)]
        public int floor;
        [ProtoMember(2)]
        public int floor_reward;
        [ProtoMember(3)]
        public int last_hp;
    }
}
