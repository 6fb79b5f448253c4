using System.Collections.Generic;
using ProtoBuf;

namespace pve
{
    /// <summary>
    /// Reply to MsgPVE.SendResourceChallenge: each resource map (s_resource_fuben_info id) with the
    /// free entries left today.
    /// </summary>
    [ProtoContract]
    public class ResourceChallengeResponse
    {
        [ProtoMember(1)]
        public List<Map> maps = new List<Map>();

        [ProtoContract]
        public class Map
        {
            [ProtoMember(1)]
            public int id;
            [ProtoMember(2)]
            public int free_times;
        }
    }
}
