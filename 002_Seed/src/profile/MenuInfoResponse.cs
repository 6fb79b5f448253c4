using System;
using System.Collections.Generic;
using ProtoBuf;

namespace profile
{
    /// <summary>
    /// Reply to MsgProfile.SendMenuInfo: the names of the menu buttons the player has, each the
    /// message of one MainCityFunc_NewIcon event.
    /// </summary>
    [ProtoContract]
    public class MenuInfoResponse
    {
        [ProtoMember(1)]
        public List<string> menus = new List<string>();
    }
}
