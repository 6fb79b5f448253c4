/*
 * Protobuf-net reads each field of one reply by its tag, 1 to 16. The nested EquipmentInfo and
 * GroupInfo are separate messages whose tags start again at 1. The two lists start empty, so a
 * reply without fashions or refine entries still gives lists that can be looped over at once.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace profile
{
    /// <summary>
    /// Reply to ProfileInfoRequest: what the profile frame shows of a player.
    /// </summary>
    [ProtoContract]
    public class ProfileInfoResponse
    {
        /// <summary>
        /// This is 64-bit, though ProfileInfoRequest.role_id is an int, so widen the request's id
        /// before comparing the two.
        /// </summary>
        [ProtoMember(1)]
        public long role_id;
        [ProtoMember(2)]
        public string nickname;
        [ProtoMember(3)]
        public int level;
        [ProtoMember(4)]
        public int career;
        [ProtoMember(5)]
        public int league;
        [ProtoMember(6)]
        public int exp;
        [ProtoMember(7)]
        public int expmax;
        [ProtoMember(8)]
        public int vip_level;
        [ProtoMember(9)]
        public int combat_power;
        [ProtoMember(10)]
        public int title_id;
        [ProtoMember(11)]
        public int wing_id;
        [ProtoMember(12)]
        public int friend_relation_level;
        /// <summary>
        /// This is null when tag 13 is absent. A slot left out inside it reads as item id 0.
        /// </summary>
        [ProtoMember(13)]
        public EquipmentInfo equipment;
        [ProtoMember(14)]
        public List<int> fashions = new List<int>();
        [ProtoMember(15)]
        public List<AttributeInfo> refine_list = new List<AttributeInfo>();
        /// <summary>
        /// As a message and not a list, it comes back null rather than empty when the player has no
        /// guild, so check for null before reading name or level.
        /// </summary>
        [ProtoMember(16)]
        public GroupInfo group_info;

        /// <summary>
        /// The item id worn in each equipment slot.
        /// </summary>
        [ProtoContract]
        public class EquipmentInfo
        {
            [ProtoMember(1)]
            public int head;
            [ProtoMember(2)]
            public int chest;
            [ProtoMember(3)]
            public int ring;
            [ProtoMember(4)]
            public int shoes;
            [ProtoMember(5)]
            public int necklace;
            [ProtoMember(6)]
            public int weapon;
        }

        /// <summary>
        /// The player's guild, absent when the player has none.
        /// </summary>
        [ProtoContract]
        public class GroupInfo
        {
            [ProtoMember(1)]
            public string name;
            [ProtoMember(2)]
            public int level;
        }
    }
}
