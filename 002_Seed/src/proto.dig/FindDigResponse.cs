using System.Collections.Generic;
using ProtoBuf;

namespace proto.dig
{
    /// <summary>
    /// Reply to MsgDig.SendFindDig: the work slots, the pets that may dig, the player's fight and
    /// the time left of the current dig.
    /// </summary>
    [ProtoContract]
    public class FindDigResponse
    {
        [ProtoMember(1)]
        public List<Slot> slots = new List<Slot>();
        [ProtoMember(2)]
        public List<Pet> pets = new List<Pet>();
        [ProtoMember(3)]
        public int fight;
        [ProtoMember(4)]
        public int left_time;
        [ProtoMember(5)]
        public int total_time;

        /// <summary>
        /// A work slot (its s_pet_wabao_set_info id is its place + 1): the pet at work there (0 for
        /// none), whether it is locked, and its work spot on the background.
        /// </summary>
        [ProtoContract]
        public class Slot
        {
            [ProtoMember(1)]
            public int pet_id;
            [ProtoMember(2)]
            public bool locked;
            [ProtoMember(3)]
            public float x;
            [ProtoMember(4)]
            public float y;
        }

        [ProtoContract]
        public class Pet
        {
            [ProtoMember(1)]
            public int pet_id;
            [ProtoMember(2)]
            public int quality;
            [ProtoMember(3)]
            public int fight;
        }
    }
}
