using System;
using System.Collections.Generic;
using ProtoBuf;

namespace gift
{
    /// <summary>
    /// Reply to ActivityShowRequest: the event tabs, and the banner and reward tiers of the tab shown.
    /// </summary>
    [ProtoContract]
    public class ActivityShowResponse
    {
        [ProtoMember(1)]
        public List<ActivitySubject> subjects = new List<ActivitySubject>();
        [ProtoMember(2)]
        public int start_time;
        [ProtoMember(3)]
        public int end_time;
        [ProtoMember(4)]
        public string describe;
        [ProtoMember(5)]
        public ActivityButton banner_button;
        [ProtoMember(6)]
        public int banner_number;
        [ProtoMember(7)]
        public List<RewardInfo> rewards = new List<RewardInfo>();

        /// <summary>
        /// One reward tier: its id, text, button, the numbers the button shows and the drop packets
        /// it gives.
        /// </summary>
        [ProtoContract]
        public class RewardInfo
        {
            [ProtoMember(1)]
            public int id;
            [ProtoMember(2)]
            public string describe;
            [ProtoMember(3)]
            public ActivityButton button;
            [ProtoMember(4)]
            public int button_number;
            [ProtoMember(5)]
            public float button_number_2;
            [ProtoMember(6)]
            public int number;
            [ProtoMember(7)]
            public List<int> reward_packet = new List<int>();
        }
    }
}
