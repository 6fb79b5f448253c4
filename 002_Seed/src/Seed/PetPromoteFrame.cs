/*
 * Runs the pet rank promotion window for one pet, chosen by index in Init. UpdateInfo looks up the
 * step table row for the next rank, shows owned material against the amount needed and records
 * whether it is enough. For players at or above the promotion VIP level, it also prices the
 * shortfall in blue diamonds. The use-coin toggle, read through CheckUseCoin.enabled, decides
 * whether Promote sends a request that spends diamonds for the missing material. ResponsePromote
 * applies the outcome: success raises the rank and closes the window, while failure raises the
 * success rate by one and redraws.
 */
using System;
using System.Collections.Generic;

namespace Seed
{
    class PetPromoteFrame : GUIFrame
    {
        public int successRate;
        /// <summary>
        /// Set by UpdateInfo: true when owned material covers the next step's cost.
        /// </summary>
        bool hasEnoughRes;
        /// <summary>
        /// Diamond price of the missing material. UpdateInfo recomputes it only for players at the
        /// VIP level who are short of material.
        /// </summary>
        int needCoin;
        /// <summary>
        /// Material item shown in the tooltip opened by PetPromote_ClickItem.
        /// </summary>
        int mCostItemId;
        /// <summary>
        /// Pet index from Init. Every pet lookup in this frame goes through it.
        /// </summary>
        int selPetIndex;

        public static new PetPromoteFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetPromoteFrame>(UIName.PetPromote);
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame(UIName.PetPromote);
        }

        public override void RegisterEvents()
        {
            PetPromoteFrame.Instance = this;
            App.game.guiMgr.RegisterEvent("PetPromote_ClickBg", this.PetPromote_ClickBg);
            App.game.guiMgr.RegisterEvent("PetPromote_Close", this.PetPromote_Close);
            App.game.guiMgr.RegisterEvent("PetPromote_Promote", this.PetPromote_Promote);
            App.game.guiMgr.RegisterEvent("PetPromote_UseCoin", this.PetPromote_UseCoin);
            App.game.guiMgr.RegisterEvent("PetPromote_ClickItem", this.PetPromote_ClickItem);
            App.game.guiMgr.RegisterCloseEvent(UIName.PetPromote, this.PetPromote_Close);
        }

        public override void UnRegisteEvents()
        {
            PetPromoteFrame.Instance = null;
            App.game.guiMgr.UnRegisterEvent("PetPromote_ClickBg");
            App.game.guiMgr.UnRegisterEvent("PetPromote_Close");
            App.game.guiMgr.UnRegisterEvent("PetPromote_Promote");
            App.game.guiMgr.UnRegisterEvent("PetPromote_UseCoin");
            App.game.guiMgr.UnRegisterEvent("PetPromote_ClickItem");
            App.game.guiMgr.UnRegisterCloseEvent(UIName.PetPromote);

        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }
        
        /// <summary>
        /// The background click and the close button do the same thing: close the window and
        /// unregister the frame type.
        /// </summary>
        private void PetPromote_ClickBg(string msg)
        {
            App.game.guiMgr.CloseFrame(UIName.PetPromote);
            UnRegister();
        }

        private void PetPromote_Close(string msg)
        {
            App.game.guiMgr.CloseFrame(UIName.PetPromote);
            UnRegister();
        }

        /// <summary>
        /// With enough material it sends a plain promote. Without enough, it sends one only if the
        /// use-coin toggle is on, asking to spend diamonds for the gap. Otherwise it shows a
        /// not-enough tip.
        /// </summary>
        private void PetPromote_Promote(string msg)
        {

            Debuger.Log("PetPromote_Promote");
            PetMgr.PetInfo curPetInfo = PetMgr.Instance.GetPetByIndex(selPetIndex);
            if (hasEnoughRes)
            {
                MsgPet.SendPromote(false, curPetInfo.Id);
            }
            else
            {
                if (PetPromote.Instance.CheckUseCoin.enabled)
                {
                    MsgPet.SendPromote(true, curPetInfo.Id);
                }
                else
                {
                    string noEnoughResStr = App.game.multiLangMgr.GetText("hint_noenough_resource");
                    ObtainTipsFrame.AddStringTip(noEnoughResStr);
                }
            }
        }

        /// <summary>
        /// Convert.ToBoolean reads the toggle state from the message text, which must be "True" or
        /// "False" in any letter case, or it throws FormatException. With enough material the
        /// toggle is forced off. Turning it on when needCoin exceeds the blue diamond balance turns
        /// it off again with a tip. Turning it on with enough diamonds shows the need as met.
        /// Turning it off shows the real count in red.
        /// </summary>
        private void PetPromote_UseCoin(string msg)
        {
            if (hasEnoughRes)
            {
                PetPromote.Instance.CheckUseCoin.enabled = false;
            }
            else
            {
                if (Convert.ToBoolean(msg))
                {
                    if (needCoin > App.game.localUserData.Diaminds_Blue)
                    {
                        PetPromote.Instance.CheckUseCoin.enabled = false;
                        string noEnoughResStr = App.game.multiLangMgr.GetText("hint_noenough_coin");
                        ObtainTipsFrame.AddStringTip(noEnoughResStr);
                    }
                    else
                    {
                        ShowAllRes();
                    }
                }
                else
                {
                    ShowRes();
                }
            }
        }

        private void PetPromote_ClickItem(string msg)
        {
            ToolTipsMgr.Instance.CreateItemTips(mCostItemId, PetPromote.Instance.CostIcon.transform.position, 5);
        }

        /// <summary>
        /// Must run before the other handlers, because they all read selPetIndex. The toggle starts
        /// off on every call.
        /// </summary>
        public void Init(int curPetIndex)
        {
            selPetIndex = curPetIndex;
            PetPromote.Instance.CheckUseCoin.enabled = false;
            UpdateInfo();
        }

		public void UpdateInfo()
		{
			PetMgr.PetInfo curPetInfo = PetMgr.Instance.GetPetByIndex(selPetIndex);
			PetPromote.Instance.SetSuccessRate(curPetInfo.promoteSuccessRate);

			// 需要材料
			List<s_pet_step_info.s_pet_step_info_data> stepData = s_pet_step_info.GetDataByQuery(new string[] { "stepNum" },
				new string[] { "==" },
				new string[] { (curPetInfo.rank +1).ToString() });

			// Uses the first row whose stepNum is the current rank plus one, which is the rank
			// being promoted to. If no row matches, the index throws.
			int costItemId = stepData[0].costItemId;
			int needStar = stepData[0].costItemNum;

			// 设置材料图标
			s_item_info.s_item_info_data promoteItem = s_item_info.GetDataById(costItemId);
			mCostItemId = costItemId;
			PetPromote.Instance.CostIcon.SetTexture(promoteItem.icon);

			int ownItemNum = PetMgr.Instance.GetItemById(costItemId);

			string tmpEat = string.Empty;
			// Falling short, for example 2 owned of 5, shows the 2 in red as 2/5.
			if (ownItemNum < needStar)
			{
				tmpEat = CommonTools.multiLanguageColor_red + ownItemNum + CommonTools.multiLanguageColor_end + "/" + needStar;
				hasEnoughRes = false;
			}
			else
			{
				tmpEat = ownItemNum + "/" + needStar;
				hasEnoughRes = true;
			}
			PetPromote.Instance.CostNumLab.text = tmpEat;

            // Below the promotion VIP level, the diamond price is neither computed nor shown.
            if (PetMgr.Instance.promoteVip > App.game.localUserData.Vip)
            {
                PetPromote.Instance.SetPrivileged(false, "VIP" + PetMgr.Instance.promoteVip.ToString());
            }
            else
            {
                PetPromote.Instance.SetPrivileged(true, "VIP" + PetMgr.Instance.promoteVip.ToString());
                if (!hasEnoughRes)
                {
                    List<s_material_info.s_material_info_data> cData = s_material_info.GetDataByQuery(
                        new string[] { "itemId" }, new string[] { "==" }, new string[] { costItemId.ToString() });
                    // Shortfall times the material's per-item diamond price. For example, 5
                    // needed, 2 owned and a price of 20 give 3 × 20 = 60.
                    needCoin = (needStar - ownItemNum) * cData[0].num;
                    PetPromote.Instance.Coin.text = needCoin.ToString();
                    // A price the player cannot pay forces the toggle off. Otherwise, if the
                    // toggle is on, the count shows as fully covered.
                    if (needCoin > App.game.localUserData.Diaminds_Blue)
                    {
                        PetPromote.Instance.CheckUseCoin.enabled = false;
                        ShowRes();
                    }
                    else
                    {
                        if (PetPromote.Instance.CheckUseCoin.enabled)
                        {
                            ShowAllRes();
                        }
                    }
                }
                else
                {
                    PetPromote.Instance.Coin.text = "0";
                }
            }
		}

        /// <summary>
        /// Recomputes the count from the tables and shows the owned amount in red against the need.
        /// </summary>
        void ShowRes()
        {
            PetMgr.PetInfo curPetInfo = PetMgr.Instance.GetPetByIndex(selPetIndex);
            // 需要材料
            List<s_pet_step_info.s_pet_step_info_data> stepData = s_pet_step_info.GetDataByQuery(new string[] { "stepNum" },
                new string[] { "==" },
                new string[] { (curPetInfo.rank + 1).ToString() });

            int costItemId = stepData[0].costItemId;
            int needStar = stepData[0].costItemNum;
            int ownItemNum = PetMgr.Instance.GetItemById(costItemId);

            PetPromote.Instance.CostNumLab.text = CommonTools.multiLanguageColor_red + ownItemNum + CommonTools.multiLanguageColor_end + "/" + needStar;
        }

        /// <summary>
        /// Shows the need as fully met, for example 5/5, for when diamonds cover the rest.
        /// </summary>
        void ShowAllRes()
        {
            PetMgr.PetInfo curPetInfo = PetMgr.Instance.GetPetByIndex(selPetIndex);
            // 需要材料
            List<s_pet_step_info.s_pet_step_info_data> stepData = s_pet_step_info.GetDataByQuery(new string[] { "stepNum" },
                new string[] { "==" },
                new string[] { (curPetInfo.rank + 1).ToString() });

            int needStar = stepData[0].costItemNum;
            PetPromote.Instance.CostNumLab.text = needStar + "/" + needStar;
        }

        public void ResponsePromote(bool isSuccess)
        {
            PetMgr.PetInfo curPetInfo = PetMgr.Instance.GetPetByIndex(selPetIndex);

            if (isSuccess)
            {
                // On success the rank is raised through PetMgr and exp and level restart at 0. The
                // success rate becomes the basic rate of the matching step row if the table has
                // one; otherwise the old rate stays.
                PetMgr.Instance.SetRank(selPetIndex, curPetInfo.rank + 1);
                curPetInfo.curExp = 0;
                curPetInfo.level = 0;
                List<s_pet_step_info.s_pet_step_info_data> stepData = s_pet_step_info.GetDataByQuery(new string[] { "stepNum" },
                    new string[] { "==" },
                    new string[] { (curPetInfo.rank + 1).ToString() });

                
                if(stepData.Count > 0)
                {
                    curPetInfo.promoteSuccessRate = stepData[0].basicSuccessRate;
                }
                
                // PetFrame is refreshed before this window closes, so PetFrame's Instance must
                // exist.
                PetFrame.Instance.PromoteRefreshInfo();

                App.game.guiMgr.CloseFrame(UIName.PetPromote);
                UnRegister();

                string successResStr = App.game.multiLangMgr.GetText("hint_pet_promote_success");
                ObtainTipsFrame.AddStringTip(successResStr);
            }
            else
            {
                // On failure the window stays open and the rate grows by one, for example from 30
                // to 31. UpdateInfo then redraws the rate and the material counts.
                curPetInfo.promoteSuccessRate += 1;
                string failResStr = App.game.multiLangMgr.GetText("hint_pet_promote_fail", "1");
                ObtainTipsFrame.AddStringTip(failResStr);
                UpdateInfo();
            }
        }
    }
}
