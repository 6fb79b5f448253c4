using System;
using System.Collections.Generic;
using ProtoBuf;

namespace profile
{
    /// <summary>
    /// Reply to MsgProfile.SendAttribute: the player's attributes.
    /// </summary>
    [ProtoContract]
    public class AttributeResponse
    {
        [ProtoMember(1)]
        public List<AttributeInfo> list = new List<AttributeInfo>();
    }
}
