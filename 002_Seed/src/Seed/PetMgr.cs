using System;
using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// The player's pets while the pet window is open (PetTapFrame destroys the manager when it
    /// closes): the pets with their rank and equipment, the properties of the last evolution, the
    /// pet items owned and the VIP level that promotes with diamonds.
    /// </summary>
    public class PetMgr
    {
        /// <summary>
        /// A pet the player owns.
        /// </summary>
        public class PetInfo
        {
            /// <summary>The pet's type (s_pet_info_info.type).</summary>
            public int Id;
            public int quality;
            public int rank;
            public int level;
            public int curExp;
            public int combat;
            public int fight;
            public bool defend;
            public bool follow;
            /// <summary>Chance of the next promotion.</summary>
            public int promoteSuccessRate;
            /// <summary>The item worn in each of the four equipment slots; 0 for empty.</summary>
            public int[] equipIds = new int[4];
        }

        /// <summary>
        /// A piece of pet equipment, worn by a pet or in the bag.
        /// </summary>
        public struct PetEquipS
        {
            public int Id;
            public int bigType;
            public int quality;
            public bool isWear;
            public int ownPetId;
            public int ownPetQuality;
        }

        private static PetMgr instance = null;
        public static PetMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PetMgr();
                }
                return instance;
            }
        }

        /// <summary>
        /// Drops the pet data, so it does not outlive the pet window.
        /// </summary>
        public static void DestoryPetMgr()
        {
            instance = null;
        }

        /// <summary>
        /// Sort order of pet equipment: higher quality first, then by big type, then by id.
        /// </summary>
        public static int ComparePetEquipFunc(PetEquipS a, PetEquipS b)
        {
            if (a.quality != b.quality)
            {
                return b.quality - a.quality;
            }
            if (a.bigType != b.bigType)
            {
                return a.bigType - b.bigType;
            }
            return a.Id - b.Id;
        }

        public List<PetInfo> petInfoList = new List<PetInfo>();
        /// <summary>What the last evolution added to each property.</summary>
        public Dictionary<PropE, int> addPropInfoDic = new Dictionary<PropE, int>();
        /// <summary>The VIP level from which a promotion may use diamonds.</summary>
        public int promoteVip;

        // Each property's value before the last evolution.
        private Dictionary<PropE, int> propInfoDic = new Dictionary<PropE, int>();
        // How many of each pet item (item id) the player owns.
        private Dictionary<int, int> itemNumDic = new Dictionary<int, int>();

        public void AddPet(PetInfo petInfo)
        {
            petInfoList.Add(petInfo);
        }

        /// <summary>
        /// Drops the pets, before the pet-info reply gives them anew.
        /// </summary>
        public void ClearPets()
        {
            petInfoList.Clear();
        }

        /// <summary>
        /// The index of the pet in the list, -1 when the player has no such pet.
        /// </summary>
        public int GetPetIndexById(int id)
        {
            for (int i = 0; i < petInfoList.Count; i++)
            {
                if (petInfoList[i].Id == id)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Sets how many of the pet item the player owns.
        /// </summary>
        public void SetItemNum(int itemId, int num)
        {
            itemNumDic[itemId] = num;
        }

        /// <summary>
        /// Forgets the properties of the evolution before, when a new one is done.
        /// </summary>
        public void ClearEvolutionProps()
        {
            propInfoDic.Clear();
            addPropInfoDic.Clear();
        }

        /// <summary>
        /// A property's value before the evolution and what the evolution added to it.
        /// </summary>
        public void SetEvolutionProp(PropE type, int value, int add)
        {
            propInfoDic[type] = value;
            addPropInfoDic[type] = add;
        }

        public int GetPetCount()
        {
            return petInfoList.Count;
        }

        public PetInfo GetPetByIndex(int index)
        {
            if (index < 0 || index >= petInfoList.Count)
            {
                return null;
            }
            return petInfoList[index];
        }

        public PetInfo GetPetById(int id)
        {
            for (int i = 0; i < petInfoList.Count; i++)
            {
                if (petInfoList[i].Id == id)
                {
                    return petInfoList[i];
                }
            }
            return null;
        }

        public void SetRank(int index, int rank)
        {
            PetInfo petInfo = GetPetByIndex(index);
            if (petInfo == null)
            {
                Debuger.Log("no pet at index " + index);
                return;
            }
            petInfo.rank = rank;
        }

        /// <summary>
        /// The property's value before the last evolution.
        /// </summary>
        public int GetProp(PropE type)
        {
            int value;
            propInfoDic.TryGetValue(type, out value);
            return value;
        }

        /// <summary>
        /// What the last evolution added to the property.
        /// </summary>
        public int GetAddProp(PropE type)
        {
            int value;
            addPropInfoDic.TryGetValue(type, out value);
            return value;
        }

        /// <summary>
        /// How many of the pet item the player owns.
        /// </summary>
        public int GetItemById(int itemId)
        {
            int num;
            itemNumDic.TryGetValue(itemId, out num);
            return num;
        }
    }
}
