using System;
using ProtoBuf;

namespace profile
{
    /// <summary>
    /// Reply to MsgProfile.FindVip: the player's vip level and vip experience.
    /// </summary>
    [ProtoContract]
    public class FindVipResponse
    {
        [ProtoMember(1)]
        public int vip;
        [ProtoMember(2)]
        public int vip_exp;
    }
}
