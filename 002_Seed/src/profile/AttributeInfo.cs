using System;
using System.Collections.Generic;
using ProtoBuf;

namespace profile
{
    /// <summary>
    /// One attribute value (AttributeResponse.list) or one refine level of an equipment slot
    /// (ProfileInfoResponse.refine_list).
    /// </summary>
    [ProtoContract]
    public class AttributeInfo
    {
        [ProtoMember(1)]
        public int index;
        [ProtoMember(2)]
        public int value;
        [ProtoMember(3)]
        public int position_type;
        [ProtoMember(4)]
        public int level;
    }
}
