using System;
using System.Collections.Generic;
using ProtoBuf;

namespace title
{
    /// <summary>
    /// Reply to MsgRoleTitle.SendList: the titles the player owns and the one worn.
    /// </summary>
    [ProtoContract]
    public class ListResponse
    {
        [ProtoMember(1)]
        public int now_title_id;
        [ProtoMember(2)]
        public List<TitleInfo> list = new List<TitleInfo>();

        /// <summary>
        /// One owned title and the seconds until it expires.
        /// </summary>
        [ProtoContract]
        public class TitleInfo
        {
            [ProtoMember(1)]
            public int title_id;
            [ProtoMember(2)]
            public int expired_second;
        }
    }
}
