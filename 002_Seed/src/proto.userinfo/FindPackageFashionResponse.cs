using System.Collections.Generic;
using ProtoBuf;

namespace proto.userinfo
{
    /// <summary>
    /// Reply to MsgUserInfo.FindPackageFashion: the fashions the player owns or owned.
    /// </summary>
    [ProtoContract]
    public class FindPackageFashionResponse
    {
        [ProtoMember(1)]
        public List<PackageFashion> list = new List<PackageFashion>();

        /// <summary>
        /// One fashion of the player: state 0 expired, 1 owned, 2 worn; leave_time the seconds it
        /// is still owned (0 expired, -1 no limit).
        /// </summary>
        [ProtoContract]
        public class PackageFashion
        {
            [ProtoMember(1)]
            public int fashion_id;
            [ProtoMember(2)]
            public int state;
            [ProtoMember(3)]
            public int leave_time;
        }
    }
}
