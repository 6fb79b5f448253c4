/*
 * Runs the boss battle result panel. Start hides the rank display, resets the reward slots and
 * sets the slot counter to zero. SetRank shows and animates the rank text, and AddItem fills up to
 * four reward slots in call order. The Get button opens ActivityFinishFrame with a time of 120 and
 * unregisters this panel. The tooltip button shows item tips for positive item ids.
 */
using UnityEngine;

namespace Seed
{
    class BossBattleFrame : GUIFrame
    {
        public static BossBattleFrame Instance = null;
        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<BossBattleFrame>("BossBattle");

            if (isShow)
            {
                App.game.guiMgr.ShowFrame("BossBattle");
            }
        }
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("BossBattle", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("BossBattle_Get", BossBattle_Get);
            App.game.guiMgr.RegisterEvent("BossBattle_Tooltips", BossBattle_Tooltips);
        }

        public override void UnRegisteEvents()
        {
            App.game.guiMgr.UnRegisterEvent("BossBattle_Get");
            App.game.guiMgr.UnRegisterEvent("BossBattle_Tooltips");
            Instance = null;
        }

        void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("BossBattle");
            UnRegister();
        }

        /// <summary>
        /// The next reward slot to fill. It is reset in Start; once it reaches 4, further AddItem
        /// calls are ignored.
        /// </summary>
        int index;
        public override void Start()
        {
            base.Start();
            index = 0;
            BossBattle.instance.obj.SetActive(false);
            BossBattle.instance.ResetItems();

        }

        public override void Update()
        {
            base.Update();
        }

        public void SetRank(string str)
        {
            BossBattle.instance.obj.SetActive(true);
            // Activates the rank object before playing it and setting its text, since Start left
            // it hidden. The "BossBattle" menu sound plays with it.
            BossBattle.instance.Play();
            BossBattle.instance.value.text = str;
            App.game.guiMgr.PlayMenuSound("BossBattle");
        }

        public void SetBossBattleDesc(string str)
        {
            BossBattle.instance.desc.text = str;
        }

        public void AddItem(string icon, string title, string name, string num, int itemId)
        {
            if (index < 4)
            {
                BossBattleItem bossBattleItem = BossBattle.instance.GetItemByIndex(index);
                bossBattleItem.gameObject.SetActive(true);
                if (bossBattleItem != null)
                {
                    bossBattleItem.icon.SetTexture(icon);
                    bossBattleItem.title.text = title;
                    bossBattleItem.itemname.text = name;
                    bossBattleItem.num.text = num;
                    NGUIButtonEvent NGUIbtn = bossBattleItem.GetComponent<NGUIButtonEvent>();
                    if (NGUIbtn != null)
                    {
                        // The button tag holds the item id as text; BossBattle_Tooltips parses its
                        // message as an item id.
                        NGUIbtn.Tag = itemId.ToString();
                    }

                    // Positive ids take their quality and effect from s_item_info; a positive id
                    // with no row leaves the slot's quality unchanged. Ids of zero or below get
                    // quality 0 and effect 0.
                    if (itemId > 0)
                    {
                        s_item_info.s_item_info_data data = s_item_info.GetDataById(itemId);
                        if (data != null)
                        {
                            bossBattleItem.SetQuality(data.quality);
                            bossBattleItem.SetEffect(this.GetEffectIndex(data.quality));
                        }
                    }
                    else
                    {
                        bossBattleItem.SetQuality(0);
                        bossBattleItem.SetEffect(0);
                    }

                    index++;
                }
            }
        }

        /// <summary>
        /// Passes 120 to ActivityFinishFrame.SetTime, then unregisters this panel.
        /// </summary>
        void BossBattle_Get(string msg)
        {
            ActivityFinishFrame.Register(true);
            ActivityFinishFrame.Instance.SetTime(120);
            UnRegister(); 
        }

        void BossBattle_Tooltips(string msg)
        {
            // A non-numeric message makes int.Parse throw; ids of zero or below show no tip.
            int id = int.Parse(msg);
            if (id > 0)
            {
                ToolTipsMgr.Instance.CreateItemTips(id, (int)ItemTipsType.Show_Small_Tips_Normal);
            }
        }

        /// <summary>
        /// Maps a quality to an effect index: normal and green give 0, blue gives 4, purple 3,
        /// orange 2, yellow 1, and any other value 0. For example, a purple item uses effect 3.
        /// </summary>
        public int GetEffectIndex(int quality)
        {
            int index = 0;
            switch ((EquipmentCommon.EquipQuality_E)quality)
            {
                case EquipmentCommon.EquipQuality_E.normal: index = 0; break;
                case EquipmentCommon.EquipQuality_E.green: index = 0; break;
                case EquipmentCommon.EquipQuality_E.blue: index = 4; break;
                case EquipmentCommon.EquipQuality_E.purple: index = 3; break;
                case EquipmentCommon.EquipQuality_E.orange: index = 2; break;
                case EquipmentCommon.EquipQuality_E.yellow: index = 1; break;
                default: index = 0; break;
            }
            return index;
        }
    }
}
