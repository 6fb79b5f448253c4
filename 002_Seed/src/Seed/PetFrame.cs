using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The pet tab of the pet window (view "Pet"): the list of the player's pets, the pets in the
    /// fight, and the chosen pet's page (info, culture with its promotion, evolution, skills).
    /// ReturnCount counts the pages opened over the pet info: the window's back button goes back
    /// one page while it is above zero.
    /// </summary>
    class PetFrame : GUIFrame
    {
        public static PetFrame Instance = null;
        public int ReturnCount = 0;

        // Index in PetMgr of the pet whose page is shown.
        private int selPetIndex = 0;

        // PetInfo.SetClick's pages.
        private const int PageInfo = 0;
        private const int PageCulture = 1;
        private const int PageEvolution = 3;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetFrame>("Pet");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Pet", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Pet_ClickPet", Pet_ClickPet);
            App.game.guiMgr.RegisterEvent("Pet_Culture", Pet_Culture);
            App.game.guiMgr.RegisterEvent("Pet_Evolution", Pet_Evolution);
            App.game.guiMgr.RegisterEvent("Pet_Promote", Pet_Promote);
            App.game.guiMgr.RegisterEvent("Pet_Evolve", Pet_Evolve);
            App.game.guiMgr.RegisterEvent("Pet_SkillOpen", Pet_SkillOpen);
            App.game.guiMgr.RegisterEvent("Pet_SkillUp", Pet_SkillUp);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Pet_ClickPet");
            App.game.guiMgr.UnRegisterEvent("Pet_Culture");
            App.game.guiMgr.UnRegisterEvent("Pet_Evolution");
            App.game.guiMgr.UnRegisterEvent("Pet_Promote");
            App.game.guiMgr.UnRegisterEvent("Pet_Evolve");
            App.game.guiMgr.UnRegisterEvent("Pet_SkillOpen");
            App.game.guiMgr.UnRegisterEvent("Pet_SkillUp");
        }

        /// <summary>
        /// Shows the pets and the chosen pet's info.
        /// </summary>
        public void OpenPetInfo()
        {
            UpdatePets();
            ShowInfo();
        }

        /// <summary>
        /// Shows the pets and the chosen pet's culture.
        /// </summary>
        public void OpenCulture()
        {
            UpdatePets();
            ShowCulture();
        }

        /// <summary>
        /// The window's back button: the pets and the chosen pet's info again.
        /// </summary>
        public void UpdatePetListInfo()
        {
            UpdatePets();
            ShowInfo();
        }

        /// <summary>
        /// Called when a promotion is done, to show the pet's new values.
        /// </summary>
        public void PromoteRefreshInfo()
        {
            UpdatePets();
            ShowCulture();
        }

        /// <summary>
        /// Called when an evolution is done, to show the pet's new quality.
        /// </summary>
        public void EvolutionRefreshInfo()
        {
            UpdatePets();
            ShowEvolution();
        }

        public void Pet_Close()
        {
            App.game.guiMgr.CloseFrame("Pet");
            UnRegister();
        }

        private void Pet_ClickPet(string msg)
        {
            selPetIndex = int.Parse(msg);
            Pet.Instance.petItemsControl.SetClickEffect(selPetIndex);
            ShowInfo();
        }

        private void Pet_Culture(string msg)
        {
            ShowCulture();
        }

        private void Pet_Evolution(string msg)
        {
            ShowEvolution();
        }

        private void Pet_Promote(string msg)
        {
            if (PetPromoteFrame.Instance == null)
            {
                PetPromoteFrame.Register();
                App.game.guiMgr.ShowFrame(UIName.PetPromote, false);
            }
            PetPromoteFrame.Instance.Init(selPetIndex);
        }

        /// <summary>
        /// Asks to evolve the chosen pet when it has a next quality.
        /// </summary>
        private void Pet_Evolve(string msg)
        {
            PetMgr.PetInfo petInfo = PetMgr.Instance.GetPetByIndex(selPetIndex);
            if (petInfo == null || GetEvolution(petInfo.Id, petInfo.quality + 1) == null)
            {
                return;
            }
            MsgPet.SendEvolution(petInfo.Id);
        }

        /// <summary>
        /// msg is the skill's index in the pet's skill row.
        /// </summary>
        private void Pet_SkillOpen(string msg)
        {
            if (PetSkillOpenFrame.Instance == null)
            {
                PetSkillOpenFrame.Register();
                App.game.guiMgr.ShowFrame("PetSkillOpen", false);
            }
            PetSkillOpenFrame.Instance.Init(int.Parse(msg));
        }

        private void Pet_SkillUp(string msg)
        {
            if (PetSkillUpFrame.Instance == null)
            {
                PetSkillUpFrame.Register();
                App.game.guiMgr.ShowFrame("PetSkillUp", false);
            }
            PetSkillUpFrame.Instance.Init(int.Parse(msg));
        }

        /// <summary>
        /// The rows of the pets and of the pets in the fight (in their fight order).
        /// </summary>
        private void UpdatePets()
        {
            int count = PetMgr.Instance.GetPetCount();
            if (selPetIndex >= count)
            {
                selPetIndex = 0;
            }
            Pet.Instance.petItemsControl.CreatePetItems(count);
            List<PetMgr.PetInfo> fighters = new List<PetMgr.PetInfo>();
            for (int i = 0; i < count; i++)
            {
                PetMgr.PetInfo petInfo = PetMgr.Instance.GetPetByIndex(i);
                PetItem item = Pet.Instance.petItemsControl.GetPetItem(i);
                s_pet_info_info.s_pet_info_info_data data = s_pet_info_info.GetDataById(petInfo.Id);
                s_pet_evolution_info.s_pet_evolution_info_data evolution = GetEvolution(petInfo.Id, petInfo.quality);
                if (data != null)
                {
                    item.SetIcon(data.icon);
                }
                if (evolution != null)
                {
                    item.Name = App.game.multiLangMgr.GetText(evolution.name);
                    item.SetIconBorder(evolution.image_kuang);
                }
                item.Rank = petInfo.rank.ToString();
                item.Combat = petInfo.combat.ToString();
                // 1: resting, the fight button shows; 2: in the fight, the rest button shows;
                // 3: defending.
                if (petInfo.defend)
                {
                    item.SetStatus(3);
                }
                else if (petInfo.fight > 0)
                {
                    item.SetStatus(2);
                    fighters.Add(petInfo);
                }
                else
                {
                    item.SetStatus(1);
                }
            }
            if (count > 0)
            {
                Pet.Instance.petItemsControl.SetClickEffect(selPetIndex);
            }

            fighters.Sort(delegate(PetMgr.PetInfo a, PetMgr.PetInfo b) { return a.fight - b.fight; });
            Pet.Instance.petFightItemsControl.CreatePetItems(fighters.Count);
            for (int i = 0; i < fighters.Count; i++)
            {
                PetFightItem item = Pet.Instance.petFightItemsControl.GetPetItem(i);
                s_pet_info_info.s_pet_info_info_data data = s_pet_info_info.GetDataById(fighters[i].Id);
                s_pet_evolution_info.s_pet_evolution_info_data evolution = GetEvolution(fighters[i].Id, fighters[i].quality);
                if (data != null)
                {
                    item.SetIcon(data.icon);
                }
                if (evolution != null)
                {
                    item.SetIconBorder(evolution.image_kuang);
                }
            }
        }

        /// <summary>
        /// The chosen pet's name, step, power and whether it follows the player.
        /// </summary>
        private void ShowInfo()
        {
            ReturnCount = 0;
            Pet.Instance.petInfo.SetClick(PageInfo);
            PetMgr.PetInfo petInfo = PetMgr.Instance.GetPetByIndex(selPetIndex);
            if (petInfo == null)
            {
                return;
            }
            s_pet_evolution_info.s_pet_evolution_info_data evolution = GetEvolution(petInfo.Id, petInfo.quality);
            Pet.Instance.petInfo.Name = evolution != null ? App.game.multiLangMgr.GetText(evolution.name) : string.Empty;
            Pet.Instance.petInfo.Rank = petInfo.rank.ToString();
            Pet.Instance.petInfo.Power = petInfo.combat.ToString();
            Pet.Instance.petInfo.SetFollow(petInfo.follow);
        }

        /// <summary>
        /// The chosen pet's culture: its level in the step (one lit icon a level) and the exp to
        /// the next; once the step's levels are done, the promotion to the next step with its
        /// material, and nothing more at the last step.
        /// </summary>
        private void ShowCulture()
        {
            ReturnCount = 1;
            Pet.Instance.petInfo.SetClick(PageCulture);
            PetMgr.PetInfo petInfo = PetMgr.Instance.GetPetByIndex(selPetIndex);
            if (petInfo == null)
            {
                return;
            }
            PetCultureControl culture = Pet.Instance.petCultureControl;
            culture.SetProgressIcon(petInfo.level);
            List<s_pet_levelexp_info.s_pet_levelexp_info_data> levels = s_pet_levelexp_info.GetDataByQuery(
                new string[] { "stepNum", "level" }, new string[] { "==", "==" },
                new string[] { petInfo.rank.ToString(), (petInfo.level + 1).ToString() });
            if (levels.Count > 0)
            {
                culture.HasMaxCurture(false);
                culture.ShowPromoteObj(false);
                culture.SetCultureProgress(petInfo.curExp, levels[0].exp, petInfo.level);
                return;
            }
            List<s_pet_step_info.s_pet_step_info_data> steps = s_pet_step_info.GetDataByQuery(
                new string[] { "stepNum" }, new string[] { "==" }, new string[] { (petInfo.rank + 1).ToString() });
            if (steps.Count == 0)
            {
                culture.HasMaxCurture(true);
                return;
            }
            culture.HasMaxCurture(false);
            culture.ShowPromoteObj(true);
            s_item_info.s_item_info_data costItem = s_item_info.GetDataById(steps[0].costItemId);
            if (costItem != null)
            {
                culture.PromoteCostIcon.SetTexture(costItem.icon);
            }
            culture.PromoteCostNumLab = PetMgr.Instance.GetItemById(steps[0].costItemId) + "/" + steps[0].costItemNum;
        }

        /// <summary>
        /// The chosen pet now and at its next quality, whether its step is high enough and the
        /// materials it takes (owned/needed); the top quality shows alone.
        /// </summary>
        private void ShowEvolution()
        {
            ReturnCount = 1;
            Pet.Instance.petInfo.SetClick(PageEvolution);
            PetMgr.PetInfo petInfo = PetMgr.Instance.GetPetByIndex(selPetIndex);
            if (petInfo == null)
            {
                return;
            }
            PetEvolution evolution = Pet.Instance.petEvolution;
            s_pet_evolution_info.s_pet_evolution_info_data cur = GetEvolution(petInfo.Id, petInfo.quality);
            s_pet_evolution_info.s_pet_evolution_info_data next = GetEvolution(petInfo.Id, petInfo.quality + 1);
            evolution.SetTopEvolution(next == null);
            if (cur == null || next == null)
            {
                return;
            }
            evolution.SetNameState(App.game.multiLangMgr.GetText(cur.name), App.game.multiLangMgr.GetText(next.name));
            evolution.SetIconBorderState(cur.image_kuang, next.image_kuang);
            evolution.SetIconState(cur.image, next.image);
            evolution.SetCondition(petInfo.rank >= next.rank);

            string[] costIds = string.IsNullOrEmpty(next.costId) ? new string[0] : next.costId.Split(',');
            string[] costNums = string.IsNullOrEmpty(next.costNum) ? new string[0] : next.costNum.Split(',');
            int count = System.Math.Min(System.Math.Min(costIds.Length, costNums.Length), evolution.resTran.Length);
            evolution.SetResCount(count);
            for (int i = 0; i < count; i++)
            {
                int itemId = int.Parse(costIds[i]);
                s_item_info.s_item_info_data item = s_item_info.GetDataById(itemId);
                evolution.SetResInfo(i, item != null ? item.icon : string.Empty,
                    CommonTools.GetItemQualityBg(item != null ? item.quality : 1),
                    PetMgr.Instance.GetItemById(itemId) + "/" + costNums[i]);
            }
        }

        private static s_pet_evolution_info.s_pet_evolution_info_data GetEvolution(int petId, int quality)
        {
            List<s_pet_evolution_info.s_pet_evolution_info_data> rows = s_pet_evolution_info.GetDataByQuery(
                new string[] { "pet_id", "quality" }, new string[] { "==", "==" },
                new string[] { petId.ToString(), quality.ToString() });
            return rows.Count > 0 ? rows[0] : null;
        }
    }
}
