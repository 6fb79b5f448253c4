using System;
using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// What the client knows of the local player: profile, resources, worn equipment and
    /// fashions, and the last change of each resource, as the server's answers set them.
    /// </summary>
    public class LocalUserData
    {
        public int UserID;
        public int Career;
        public int Level;
        public int Vip;
        public int CombatPower;

        // Resources.
        public int Coin;
        public int Diaminds_Blue;
        public int Crystal;
        public int Essence;
        public int Denounce;
        public int PetSoul;
        public int WordsSoul;
        public int Stamina;

        // The last change of each resource, shown by the obtain tips.
        public long changeExp;
        public long changeCoin;
        public long changeDiaminds_Blue;
        public long changeCrystal;
        public long changeEssence;
        public long changeDenounce;
        public long changePetSoul;
        public long changeWordsSoul;
        public long changeStamina;
        public long changeCrossExperience;

        // Worn equipment: an item id per slot.
        public int weapon;
        public int ring;
        public int head;
        public int chest;
        public int shoes;
        public int necklace;

        // Worn fashions: an item id, -1 for none.
        public int fashionWeapon = -1;
        public int fashionChest = -1;
        public int wingLv;
        public int titleId;

        public int MyGuildId;
        public string myGuildName = string.Empty;
        public int myGuildStatusId;

        public int curMailNum;
        /// <summary>Seconds until the next free pet draw.</summary>
        public int petFreeTime;
        /// <summary>Seconds the limited-time shop stays open.</summary>
        public int SecretShopTime;
        public bool openSinglePveByMainButton;

        /// <summary>The pet types the player owns.</summary>
        public List<int> owePetId = new List<int>();
        public SinglePveData SinglePveData = new SinglePveData();
        public MenuMgr menuMgr = new MenuMgr();
        /// <summary>Set while the player is in a battle.</summary>
        public ActorData actorData;

        private List<Action<proto.common.profile.Sync.SyncType, int>> syncLabs = new List<Action<proto.common.profile.Sync.SyncType, int>>();

        /// <summary>
        /// Adds a listener for synced player values (resources, experience, combat power); a
        /// listener is held once.
        /// </summary>
        public void RegisterSyncLab(Action<proto.common.profile.Sync.SyncType, int> lab)
        {
            if (syncLabs.Contains(lab))
            {
                Debuger.Log("system has contained SyncLab");
                return;
            }
            syncLabs.Add(lab);
        }

        public void UnRegisterSyncLab(Action<proto.common.profile.Sync.SyncType, int> lab)
        {
            if (!syncLabs.Remove(lab))
            {
                Debuger.Log("system has not contained SyncLab");
            }
        }

        /// <summary>
        /// Tells the listeners that a synced player value changed (its kind and new amount).
        /// </summary>
        public void SyncLab(proto.common.profile.Sync.SyncType type, int value)
        {
            foreach (Action<proto.common.profile.Sync.SyncType, int> lab in syncLabs.ToArray())
            {
                lab(type, value);
            }
        }

        /// <summary>
        /// The worn equipment changed: the player's model in the scene is to be dressed again.
        /// </summary>
        public void ChangeSceneModel()
        {
            Debuger.Log("scene model: weapon " + weapon + " ring " + ring + " head " + head + " chest " + chest
                + " shoes " + shoes + " necklace " + necklace);
        }
    }
}
