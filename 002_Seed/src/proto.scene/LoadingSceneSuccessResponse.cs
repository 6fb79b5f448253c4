using System.Collections.Generic;
using ProtoBuf;

namespace proto.scene
{
    /// <summary>
    /// The reply to MsgScene.SendLoadingSceneSuccess: the monsters that come into the scene,
    /// each with its net id, npc id (s_npc_info), position, battle group and health.
    /// </summary>
    [ProtoContract]
    public class LoadingSceneSuccessResponse
    {
        [ProtoMember(1)]
        public List<Monster> monsters = new List<Monster>();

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
