using System.Collections.Generic;
using ProtoBuf;

namespace proto.pet
{
    /// <summary>
    /// A pet the player owns, as the pet-info reply gives it.
    /// </summary>
    [ProtoContract]
    public class PetMsg
    {
        /// <summary>The pet's id (s_pet_info_info.id, s_pet_evolution_info.pet_id).</summary>
        [ProtoMember(1)]
        public int pet_id;
        /// <summary>Its evolution quality.</summary>
        [ProtoMember(2)]
        public int quality;
        /// <summary>Its step (promotions done).</summary>
        [ProtoMember(3)]
        public int rank;
        /// <summary>Its culture level within the step.</summary>
        [ProtoMember(4)]
        public int level;
        [ProtoMember(5)]
        public int cur_exp;
        [ProtoMember(6)]
        public int combat;
        /// <summary>Its place in the fight, 0 when resting.</summary>
        [ProtoMember(7)]
        public int fight;
        [ProtoMember(8)]
        public bool defend;
        [ProtoMember(9)]
        public bool follow;
        /// <summary>Chance of its next promotion, in percent.</summary>
        [ProtoMember(10)]
        public int promote_success_rate;
        /// <summary>The item worn in each equipment slot, 0 for empty.</summary>
        [ProtoMember(11)]
        public List<int> equip_ids = new List<int>();
    }
}
