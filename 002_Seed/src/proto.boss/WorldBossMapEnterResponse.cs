using ProtoBuf;

namespace proto.boss
{
    /// <summary>
    /// The reply to MsgBoss.SendWorldBossMapEnter: the boss map's scene (s_scene_list id) and
    /// whether the player revives by itself there.
    /// </summary>
    [ProtoContract]
    public class WorldBossMapEnterResponse
    {
        [ProtoMember(1)]
        public int scene_id;
        [ProtoMember(2)]
        public bool auto_revive;
    }
}
