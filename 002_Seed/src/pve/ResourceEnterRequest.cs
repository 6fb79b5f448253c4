using ProtoBuf;

namespace pve
{
    /// <summary>
    /// MsgPVE.SendResourceEnter: enters a resource map (s_resource_fuben_info id); the reply is the
    /// challenge's, naming the map the player is put on.
    /// </summary>
    [ProtoContract]
    public class ResourceEnterRequest
    {
        [ProtoMember(1)]
        public int map_id;
    }
}
