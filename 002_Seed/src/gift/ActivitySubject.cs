using System;
using System.Collections.Generic;
using ProtoBuf;

namespace gift
{
    /// <summary>
    /// One event tab: its type and id, the name shown, how many rewards wait in it, and whether the
    /// server marks it as the tab to show.
    /// </summary>
    [ProtoContract]
    public class ActivitySubject
    {
        [ProtoMember(1)]
        public ActivityType type;
        [ProtoMember(2)]
        public int activity_id;
        [ProtoMember(3)]
        public string name;
        [ProtoMember(4)]
        public int number;
        [ProtoMember(5)]
        public bool show;
    }
}
