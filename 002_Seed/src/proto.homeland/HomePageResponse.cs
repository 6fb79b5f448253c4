using System.Collections.Generic;
using ProtoBuf;

namespace proto.homeland
{
    /// <summary>
    /// Reply to MsgHomeland.RequestHomePage: the owner of the homeland and its plots.
    /// </summary>
    [ProtoContract]
    public class HomePageResponse
    {
        [ProtoMember(1)]
        public long role_id;
        [ProtoMember(2)]
        public string nickname;
        [ProtoMember(3)]
        public int career;
        [ProtoMember(4)]
        public int home_level;
        [ProtoMember(5)]
        public int exp;
        [ProtoMember(6)]
        public int status;
        [ProtoMember(7)]
        public List<LandInfo> lands = new List<LandInfo>();
    }
}
