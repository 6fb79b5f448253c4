/*
 * Fills the pet evolution success screen and then raises the pet's quality by one. Init finds the
 * first skill in the pet's skill list that has a row at the next step and shows its current and
 * next level icons. It then writes one line per added property, with the old value and a coloured
 * gain. The close button and the frame's close event both close and unregister the frame.
 */
using System.Collections.Generic;

namespace Seed
{
    class PetEvolutionSuccessFrame : GUIFrame
    {

        public static PetEvolutionSuccessFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetEvolutionSuccessFrame>("PetEvolutionSuccess");

        }
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PetEvolutionSuccess",false);
        }


        /// <summary>
        /// Publishes this instance and binds both the close button event and the frame's close
        /// event to the same handler.
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("PetEvolutionSuccess_Close", PetEvolutionSuccess_Close);
            App.game.guiMgr.RegisterCloseEvent("PetEvolutionSuccess", PetEvolutionSuccess_Close);
        }
        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("PetEvolutionSuccess_Close");
            App.game.guiMgr.UnRegisterCloseEvent("PetEvolutionSuccess");
        }
        public override void Start()
        {
            base.Start();


        }

        // 刷新系统信息
        public override void Update()
        {
            base.Update();
        }
        private void PetEvolutionSuccess_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("PetEvolutionSuccess");
            UnRegister();
        }

        /// <summary>
        /// selPetIndex is a position in PetMgr's pet list, not a pet id. Every lookup uses the
        /// quality before evolution, which is why the increment comes last; each call raises the
        /// quality by one more.
        /// </summary>
        public void Init(int selPetIndex)
        {
            PetMgr.PetInfo petInfo = PetMgr.Instance.GetPetByIndex(selPetIndex);


            //寻找出最靠近的、已经获得的技能
            s_pet_info_info.s_pet_info_info_data petIf = s_pet_info_info.GetDataById(petInfo.Id);
            string[] skillIds = petIf.skill.Split(new char[] { ',' });
            List<s_pet_active_info.s_pet_active_info_data> skillDatas = null;
            int skillIdLen = 0;
            // Looks for the first skill in the comma-separated list that has a row at stepNum
            // quality + 1; skillIdLen equal to the list length means none was found.
            for (; skillIdLen < skillIds.Length; skillIdLen++)
            {
                skillDatas = s_pet_active_info.GetDataByQuery(new string[]
                {"type","stepNum"},new string[]{"==","=="},new string[]{skillIds[skillIdLen],(petInfo.quality+1).ToString ()});
                if (skillDatas != null && skillDatas.Count > 0)
                {
                    break;
                }
            }
            if (skillIdLen < skillIds.Length)
            {
                List<s_pet_active_info.s_pet_active_info_data> tSkillDatas = s_pet_active_info.GetDataByQuery(new string[] { "type" },
                    new string[] { "=="}, new string[] { skillIds[skillIdLen] });
                int tIndex = 0;
                //找到技能数据到等级数据里对应的 技能等级「之前等级」
                for (; tIndex < tSkillDatas.Count; tIndex++)
                {
                    if (tSkillDatas[tIndex].stepNum > petInfo.quality)
                    {
                        break;
                    }
                }
                //显示技能
                PetEvolutionSuccess.Instance.SkillTran.localScale = UnityEngine.Vector3.one;
                //技能里的确认
                s_role_skill_data_info.s_role_skill_data_info_data role_skill_data_info_data = null;
                // tIndex 0 means the skill is not learned yet, so the current slot shows the _cool
                // icon and level 0.
                if (tIndex == 0)
                {
                    role_skill_data_info_data = s_role_skill_data_info.GetDataById(tSkillDatas[tIndex].skillid);
                    PetEvolutionSuccess.Instance.curSkillBg.spriteName = role_skill_data_info_data.icon + "_cool";
                    PetEvolutionSuccess.Instance.curLvLab.text = "0";
                }
                else
                {
                    role_skill_data_info_data = s_role_skill_data_info.GetDataById(tSkillDatas[tIndex - 1].skillid);
                    PetEvolutionSuccess.Instance.curSkillBg.spriteName = role_skill_data_info_data.icon;
                    PetEvolutionSuccess.Instance.curLvLab.text = tIndex.ToString();
                }
                role_skill_data_info_data = s_role_skill_data_info.GetDataById(tSkillDatas[tIndex].skillid);
                PetEvolutionSuccess.Instance.nextSkillBg.spriteName = role_skill_data_info_data.icon;
                PetEvolutionSuccess.Instance.nextLvLab.text = (tIndex + 1).ToString();

            }
            else
            {
                // A zero scale hides the skill panel when no skill gains a level.
                PetEvolutionSuccess.Instance.SkillTran.localScale = UnityEngine.Vector3.zero;
            }

            string str = string.Empty;
            int tempIndex = 0;
            s_common_properties_info.s_common_properties_info_data commInfo = null;
            // Writes one label per added property, in the dictionary's key order; labels left over
            // are emptied below.
            foreach (PropE type in PetMgr.Instance.addPropInfoDic.Keys)
            {
                commInfo = s_common_properties_info.GetDataById((int)type);
                str = App.game.multiLangMgr.GetText(commInfo.name) + ":";
                // Critical damage is divided by 10 and shown as a percent, so 150 shows 15%; the
                // bracketed tags colour the gain.
                if (type == PropE.criticalDamage)
                {
                    str += (PetMgr.Instance.GetProp(type) / 10).ToString() + "%"; //进阶后旧属性
                    str += "[4eff00]" + "+" + (PetMgr.Instance.GetAddProp(type) / 10).ToString() + "%[-]";
                }
                else
                {
                    str += (PetMgr.Instance.GetProp(type)).ToString(); //进阶后旧属性
                    str += "[4eff00]" + "+" + PetMgr.Instance.GetAddProp(type).ToString() + "[-]";
                }

                PetEvolutionSuccess.Instance.prop[tempIndex].text = str;
                tempIndex++;
            }

            for (; tempIndex < PetEvolutionSuccess.Instance.prop.Length; tempIndex++)
            {
                PetEvolutionSuccess.Instance.prop[tempIndex].text = string.Empty;
            }
            petInfo.quality++;

        }
    }
}
