using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The pet bag tab of the pet window (view "PetBag"): every pet of the game, grouped by its
    /// summon type, with how many of its scroll the bag holds against how many summon it. A pet
    /// the player owns shows as owned; one whose scrolls are enough shows its summon button. The
    /// pet window shows it and closes it through PetBag_Close.
    /// </summary>
    class PetBagFrame : GUIFrame
    {
        public static PetBagFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetBagFrame>("PetBag");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PetBag", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
        }

        public override void Start()
        {
            base.Start();
            ShowPets();
        }

        public void PetBag_Close()
        {
            App.game.guiMgr.CloseFrame("PetBag");
            UnRegister();
        }

        private void ShowPets()
        {
            List<s_pet_info_info.s_pet_info_info_data> pets = s_pet_info_info.GetDataByQuery(new string[0], new string[0], new string[0],
                new string[] { "lottype", "id" }, new string[] { "ASC", "ASC" });
            // The summon types in order, each with its pets.
            List<int> lotTypes = new List<int>();
            Dictionary<int, List<s_pet_info_info.s_pet_info_info_data>> petsOfType = new Dictionary<int, List<s_pet_info_info.s_pet_info_info_data>>();
            foreach (s_pet_info_info.s_pet_info_info_data pet in pets)
            {
                if (!petsOfType.ContainsKey(pet.lottype))
                {
                    lotTypes.Add(pet.lottype);
                    petsOfType.Add(pet.lottype, new List<s_pet_info_info.s_pet_info_info_data>());
                }
                petsOfType[pet.lottype].Add(pet);
            }
            int[] counts = new int[lotTypes.Count];
            for (int i = 0; i < lotTypes.Count; i++)
            {
                counts[i] = petsOfType[lotTypes[i]].Count;
            }
            PetBagTypes types = PetBag.Instance.petBagTypes;
            types.CreatePetTypeItems(lotTypes.Count, counts);
            for (int i = 0; i < lotTypes.Count; i++)
            {
                List<s_pet_info_info.s_pet_info_info_data> typePets = petsOfType[lotTypes[i]];
                PetBagType type = types.GetPetBagTypeItem(i);
                type.Title = App.game.multiLangMgr.GetText(typePets[0].lotdescribe);
                for (int j = 0; j < typePets.Count; j++)
                {
                    ShowPet(type.GetPetBagItem(j), typePets[j]);
                }
            }
        }

        private void ShowPet(PetBagItem item, s_pet_info_info.s_pet_info_info_data pet)
        {
            item.SetIcon(pet.icon);
            List<s_pet_evolution_info.s_pet_evolution_info_data> evolutions = s_pet_evolution_info.GetDataByQuery(
                new string[] { "pet_id" }, new string[] { "==" }, new string[] { pet.id.ToString() },
                new string[] { "quality" }, new string[] { "ASC" });
            if (evolutions.Count > 0)
            {
                item.Name = App.game.multiLangMgr.GetText(evolutions[0].name);
                item.SetIconBorder(evolutions[0].image_kuang);
            }
            if (PetMgr.Instance.GetPetById(pet.id) != null)
            {
                item.SetStatus(3);
                return;
            }
            int scrolls = BagMgr.Instance.GetItemNumById(pet.itemid);
            item.SetStatus(scrolls >= pet.value ? 2 : 1);
            item.SetProgress(scrolls, pet.value);
        }
    }
}
