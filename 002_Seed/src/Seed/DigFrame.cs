using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The dig screen (view "Dig"), opened on the dig reply: the work slots with the pets at work,
    /// the pets that may dig, the work spots, the time left and the fight.
    /// </summary>
    class DigFrame : GUIFrame
    {
        public static DigFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<DigFrame>("Dig");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Dig", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Dig_Close", Dig_Close);
            App.game.guiMgr.RegisterCloseEvent("Dig", Dig_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Dig_Close");
            App.game.guiMgr.UnRegisterCloseEvent("Dig");
        }

        /// <summary>
        /// A pet shows its icon and its quality's frame; a slot shows the pet at work there, or,
        /// locked, the level its s_pet_wabao_set_info row asks for.
        /// </summary>
        public void SetDig(proto.dig.FindDigResponse msg)
        {
            List<DigUIInfo.Pet> pets = new List<DigUIInfo.Pet>();
            foreach (proto.dig.FindDigResponse.Pet pet in msg.pets)
            {
                pets.Add(new DigUIInfo.Pet() { icon = s_pet_info_info.GetDataById(pet.pet_id).icon, bg = CommonTools.GetItemQualityBg(pet.quality), fight = pet.fight });
            }
            List<DigUIInfo.WorkShow> shows = new List<DigUIInfo.WorkShow>();
            List<DigUIInfo.WorkButton> workers = new List<DigUIInfo.WorkButton>();
            for (int i = 0; i < msg.slots.Count; i++)
            {
                proto.dig.FindDigResponse.Slot slot = msg.slots[i];
                shows.Add(new DigUIInfo.WorkShow() { pos = new Vector2(slot.x, slot.y), isWork = slot.pet_id > 0 });
                DigUIInfo.WorkButton worker = new DigUIInfo.WorkButton() { isLock = slot.locked, workShowId = i };
                worker.petBoxId = msg.pets.FindIndex(p => p.pet_id == slot.pet_id);
                if (worker.petBoxId >= 0)
                {
                    worker.workerIcon = pets[worker.petBoxId].icon;
                    worker.workerBg = pets[worker.petBoxId].bg;
                    pets[worker.petBoxId].isWork = true;
                    pets[worker.petBoxId].workBoxId = i;
                }
                if (slot.locked)
                {
                    s_pet_wabao_set_info.s_pet_wabao_set_info_data set = s_pet_wabao_set_info.GetDataById(i + 1);
                    worker.tip = App.game.multiLangMgr.GetText(set.buttonhint, set.level.ToString());
                }
                workers.Add(worker);
            }
            Dig.Instance.SetWorkShow(shows);
            Dig.Instance.SetWorkerMenu(workers);
            Dig.Instance.SetPetMenu(pets);
            Dig.Instance.SetTime(CommonTools.FormatTime(msg.left_time), (float)msg.left_time / msg.total_time);
            Dig.Instance.SetFiaght(msg.fight);
        }

        private void Dig_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("Dig");
            UnRegister();
        }
    }
}
