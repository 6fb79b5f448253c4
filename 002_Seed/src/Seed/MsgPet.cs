using System;
using System.Collections;
using System.Collections.Generic;
using ClientNet;
using proto.cmd;
using proto.pet;

namespace Seed
{
    /// <summary>
    /// The requests and replies of pets.
    /// </summary>
    public class MsgPet
    {
        /// <summary>
        /// Registers the handlers of this module's replies with ClientNet; called once from
        /// NetMsg.RegisterAll at the start.
        /// </summary>
        public static void Register()
        {
            NetClient.Instance.Register(Cmd.Pet_FindPetInfoReply, OnFindPetInfoReply);
            NetClient.Instance.Register(Cmd.Pet_PromoteReply, OnPromoteReply);
            NetClient.Instance.Register(Cmd.Pet_SynthetizeEquipReply, OnSynthetizeEquipReply);
            NetClient.Instance.Register(Cmd.Pet_EvolutionReply, OnEvolutionReply);
        }

        /// <summary>
        /// Why the pet frame opens, so that it shows the right panel.
        /// </summary>
        public enum OpenPetTypeE
        {
            Null = 0,
            Normal = 1,
            Train = 2,
            Synthesise = 3,
            OpenTreasure = 4,
            PetBag = 5,
        }

        public static OpenPetTypeE openPetType = OpenPetTypeE.Null;

        /// <summary>
        /// Asks for the pets (0 for all).
        /// </summary>
        public static void SendFindPetInfo(int petId)
        {
            NetClient.Instance.Send(Cmd.Pet_FindPetInfo, new FindPetInfoRequest() { pet_id = petId });
        }

        /// <summary>
        /// Promotes a pet; useDiamond covers a shortfall of material with diamonds.
        /// </summary>
        public static void SendPromote(bool useDiamond, int petId)
        {
            NetClient.Instance.Send(Cmd.Pet_Promote, new PromoteRequest() { use_diamond = useDiamond, pet_id = petId });
        }

        /// <summary>
        /// Synthesises pet equipment from what the synthesis screen has picked: slot 0 holds the
        /// piece to upgrade, the other slots the materials.
        /// </summary>
        public static void SendSynthetizeEquip()
        {
            SynthetizeEquipRequest request = new SynthetizeEquipRequest();
            Dictionary<int, PetMgr.PetEquipS> picked = PetEquipSynthesiseFrame.Instance.compoundIds;
            List<int> slots = new List<int>(picked.Keys);
            slots.Sort();
            foreach (int slot in slots)
            {
                PetMgr.PetEquipS equip = picked[slot];
                if (slot == 0)
                {
                    request.equip_id = equip.Id;
                    request.pet_id = equip.isWear ? equip.ownPetId : 0;
                }
                else
                {
                    request.material_ids.Add(equip.Id);
                }
            }
            NetClient.Instance.Send(Cmd.Pet_SynthetizeEquip, request);
        }

        /// <summary>
        /// Evolves a pet to its next quality.
        /// </summary>
        public static void SendEvolution(int petId)
        {
            NetClient.Instance.Send(Cmd.Pet_Evolution, new EvolutionRequest() { pet_id = petId });
        }

        /// <summary>
        /// The pets: fills the pet manager and the pets the player owns, then the pet window shows
        /// the page it was opened for.
        /// </summary>
        private static void OnFindPetInfoReply(byte[] body)
        {
            FindPetInfoResponse msg = NetClient.Parse<FindPetInfoResponse>(body);
            PetMgr.Instance.ClearPets();
            App.game.localUserData.owePetId.Clear();
            foreach (PetMsg pet in msg.pets)
            {
                PetMgr.PetInfo petInfo = new PetMgr.PetInfo();
                petInfo.Id = pet.pet_id;
                petInfo.quality = pet.quality;
                petInfo.rank = pet.rank;
                petInfo.level = pet.level;
                petInfo.curExp = pet.cur_exp;
                petInfo.combat = pet.combat;
                petInfo.fight = pet.fight;
                petInfo.defend = pet.defend;
                petInfo.follow = pet.follow;
                petInfo.promoteSuccessRate = pet.promote_success_rate;
                for (int i = 0; i < petInfo.equipIds.Length && i < pet.equip_ids.Count; i++)
                {
                    petInfo.equipIds[i] = pet.equip_ids[i];
                }
                PetMgr.Instance.AddPet(petInfo);
                App.game.localUserData.owePetId.Add(pet.pet_id);
            }
            foreach (PetItemMsg item in msg.items)
            {
                PetMgr.Instance.SetItemNum(item.item_id, item.num);
            }
            PetMgr.Instance.promoteVip = msg.promote_vip;
            if (PetTapFrame.Instance != null && WinTap.Instance != null)
            {
                WinTap.Instance.StartCoroutine(ShowPetPage());
            }
        }

        /// <summary>
        /// The pet window makes its tabs in its Start, which runs on the frame after the window is
        /// shown, and the reply can come before that: the page is chosen a frame later.
        /// </summary>
        private static IEnumerator ShowPetPage()
        {
            yield return null;
            if (PetTapFrame.Instance != null)
            {
                PetTapFrame.Instance.ShowSpecificType();
            }
        }

        private static void OnPromoteReply(byte[] body)
        {
            PromoteResponse msg = NetClient.Parse<PromoteResponse>(body);
            foreach (PetItemMsg item in msg.items)
            {
                PetMgr.Instance.SetItemNum(item.item_id, item.num);
            }
            if (PetPromoteFrame.Instance != null)
            {
                PetPromoteFrame.Instance.ResponsePromote(msg.success);
            }
        }

        private static void OnSynthetizeEquipReply(byte[] body)
        {
            if (PetEquipSynthesiseFrame.Instance != null)
            {
                PetEquipSynthesiseFrame.Instance.ResponseSynth();
            }
        }

        /// <summary>
        /// The pet evolved: what it gained is kept in the pet manager and shown in the evolution
        /// success window, which raises the pet's quality; the pet page then shows the new one.
        /// </summary>
        private static void OnEvolutionReply(byte[] body)
        {
            EvolutionResponse msg = NetClient.Parse<EvolutionResponse>(body);
            int index = PetMgr.Instance.GetPetIndexById(msg.pet_id);
            if (index < 0)
            {
                Debuger.Log("evolution of a pet not owned: " + msg.pet_id);
                return;
            }
            PetMgr.Instance.ClearEvolutionProps();
            foreach (PetPropMsg prop in msg.props)
            {
                PetMgr.Instance.SetEvolutionProp((PropE)prop.type, prop.value, prop.add);
            }
            if (PetEvolutionSuccessFrame.Instance == null)
            {
                PetEvolutionSuccessFrame.Register();
                App.game.guiMgr.ShowFrame("PetEvolutionSuccess", false);
            }
            PetEvolutionSuccessFrame.Instance.Init(index);
            if (PetFrame.Instance != null)
            {
                PetFrame.Instance.EvolutionRefreshInfo();
            }
        }
    }
}
