using System.Collections.Generic;
using ProtoBuf;

namespace proto.scene
{
    /// <summary>
    /// The reply to MsgScene.SendLoadingSceneSuccess: the player's own health and mana (and
    /// their maximums) as it comes into the scene, and the monsters that come into it, each with
    /// its net id, npc id (s_npc_info), position, battle group and health.
    /// </summary>
    [ProtoContract]
    public class LoadingSceneSuccessResponse
    {
        [ProtoMember(1)]
        public List<Monster> monsters = new List<Monster>();
        [ProtoMember(2)]
        public int hp;
        [ProtoMember(3)]
        public int hp_max;
        [ProtoMember(4)]
        public int mp;
        [ProtoMember(5)]
        public int mp_max;

        [ProtoContract]
        public class Monster
        {
            [ProtoMember(1)]
            public long net_id;
            [ProtoMember(2)]
            public int npc_id;
            [ProtoMember(3)]
            public float x;
            [ProtoMember(4)]
            public float y;
            [ProtoMember(5)]
            public float z;
            [ProtoMember(6)]
            public int group;
            [ProtoMember(7)]
            public int hp;
        }
    }
}
