/*
 * Runs the pet treasure-draw result screen. Buttons send a one-draw or ten-draw request through
 * MsgGift after checking the player's balance. ResponseReceiveLucky then shuffles the rewards,
 * fills the slots of the shared PetOpenTreasureEffect view, and records newly won pets in PetMgr.
 * For a single pet it also builds a 3D model that a coroutine reveals after a delay.
 * openTreasureType, hasPet and pet_info_data carry state from the response to the retry buttons
 * and to that coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using lib;
using UnityEngine;
using Seed;

namespace Seed
{
	//宠物开启卡牌特效界面
	internal class PetOpenTreasureEffectFrame : GUIFrame
	{
		/// <summary>
		/// Set in RegisterEvents and cleared in UnRegisteEvents, so it is non-null only while the
		/// frame's events are registered.
		/// </summary>
		static public PetOpenTreasureEffectFrame		Instance = null;
		public Model 									pet;
		public GameObject								petModel;
		public GameObject								petEffect;
		public bool										hasPet;
		/// <summary>
		/// Set only when a single draw yields a pet the player already owns. OnModelEffectPlayedEnd
		/// reads it to show the decompose reward, then clears it.
		/// </summary>
		public s_pet_info_info.s_pet_info_info_data		pet_info_data;
		
		int				treasureIdRes;
		/// <summary>
		/// Write-only: these ids pick the s_treasure_info row whose one/ten costs are checked
		/// before a request is sent.
		/// </summary>
		public int		TreasureIdRes{set{treasureIdRes = value;}}
		int				treasureIdDia;
		public int		TreasureIdDia{set{treasureIdDia = value;}}
		bool			isTenReceiveLuck;
		public bool		IsTenReceiveLuck{get{return isTenReceiveLuck;}set{isTenReceiveLuck = value;}}
		/// <summary>
		/// Starts as PetCostRes and is replaced by each response, so the One/Ten buttons repeat the
		/// kind of draw that was last shown.
		/// </summary>
		MsgGift.OpenTreasureTypeE	openTreasureType = MsgGift.OpenTreasureTypeE.PetCostRes;
		
		//打开玩法界面
		static public void Register(bool bShow)
		{	
			//加载资源

			App.game.guiMgr.RegisterFrame<PetOpenTreasureEffectFrame>("PetOpenTreasureEffect");
			
			// The frame is registered under the same name every guiMgr call in this class uses;
			// bShow only controls whether it is shown at once.
			if (bShow)
				App.game.guiMgr.ShowFrame("PetOpenTreasureEffect", false);

		}
			
		//关闭活动界面
		static public void UnRegister()
		{	
			App.game.guiMgr.UnRegisterFrame("PetOpenTreasureEffect",false);
		}
		
		//------------------------------------------------------------------------------------
		//注册事件
		//------------------------------------------------------------------------------------
		public override void RegisterEvents()
		{	
			// Instance must be set before any response arrives, because the network handler
			// reaches this frame through it.
			Instance = this;

			App.game.guiMgr.RegisterEvent("PetOpenTreasureEffect_One",PetOpenTreasureEffect_One);
			App.game.guiMgr.RegisterEvent("PetOpenTreasureEffect_Ten",PetOpenTreasureEffect_Ten);
			App.game.guiMgr.RegisterEvent("PetOpenTreasureEffect_Confirm",PetOpenTreasureEffect_Confirm);
			App.game.guiMgr.RegisterEvent("PetOpenTreasureEffect_EffectClickItem",PetOpenTreasureEffect_EffectClickItem);
			// PetOpenTreasureEffect calls back through these delegates so sound playback stays in
			// this frame; they are cleared again on unregister.
			PetOpenTreasureEffect.Instance.playOneMusic = PlayOneMusic;
			PetOpenTreasureEffect.Instance.playTenMusic = PlayTenMusic;
		}
		
		//------------------------------------------------------------------------------------
		//解除注册事件
		//------------------------------------------------------------------------------------
		public override void		UnRegisteEvents()
		{
			// Destroys the pet model so it does not outlive the frame.
			if(pet != null)
			{ 
				pet.DestroyModel();
				pet = null;
			}
			PetOpenTreasureEffect.Instance.playOneMusic = null;
			PetOpenTreasureEffect.Instance.playTenMusic = null;
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("PetOpenTreasureEffect_One");
			App.game.guiMgr.UnRegisterEvent("PetOpenTreasureEffect_Ten");
			App.game.guiMgr.UnRegisterEvent("PetOpenTreasureEffect_Confirm");
			App.game.guiMgr.UnRegisterEvent("PetOpenTreasureEffect_EffectClickItem");
			App.game.guiMgr.UnRegisterEvent("PetEffectAnimationPlayEnded");
		}

		public override void Start()
		{
			base.Start();
			// Adds lights under the shared view's model transform, which is where UpdatePetModel
			// later parents the pet model.
			CommonTools.CreateLights(PetOpenTreasureEffect.Instance.model.transform);
		}

		public override void Update()
		{
			base.Update();
		}

		private void	PetOpenTreasureEffect_One(string msg)
		{
			// For a resource draw, the cost is compared with Crystal. For a diamond draw, it is
			// compared with Diaminds_Blue. If the treasure row is missing, the click does nothing.
			if(openTreasureType == MsgGift.OpenTreasureTypeE.PetCostRes)
			{
				s_treasure_info.s_treasure_info_data treasureData = s_treasure_info.GetDataById(treasureIdRes);
				if(treasureData != null)
				{
					if(treasureData.one_bluediamond > App.game.localUserData.Crystal)
					{
						string text = App.game.multiLangMgr.GetText("hint_noenough_crystal", null);
						ObtainTipsFrame.AddStringTip(text);
					}
					else
					{
						isTenReceiveLuck = false;
						// isTenReceiveLuck is stored before sending, so the value stays readable
						// through IsTenReceiveLuck after the request.
						MsgGift.SendReceiveLucky(MsgGift.OpenTreasureTypeE.PetCostRes, isTenReceiveLuck);
					}
				}
			}
			else if(openTreasureType == MsgGift.OpenTreasureTypeE.PetCostDiamond)
			{
				s_treasure_info.s_treasure_info_data treasureData = s_treasure_info.GetDataById(treasureIdDia);
				if(treasureData != null)
				{
					if(treasureData.one_bluediamond > App.game.localUserData.Diaminds_Blue)
					{
						string text = App.game.multiLangMgr.GetText("hint_noenough_coin", null);
						ObtainTipsFrame.AddStringTip(text);
					}
					else
					{
						isTenReceiveLuck = false;
						MsgGift.SendReceiveLucky(MsgGift.OpenTreasureTypeE.PetCostDiamond, isTenReceiveLuck);
					}
				}
			}
		}

		private void	PetOpenTreasureEffect_Ten(string msg)
		{
			// Same checks as the one-draw handler, but against ten_bluediamond and with the
			// ten-draw flag set.
			if(openTreasureType == MsgGift.OpenTreasureTypeE.PetCostRes)
			{
				s_treasure_info.s_treasure_info_data treasureData = s_treasure_info.GetDataById(treasureIdRes);
				if(treasureData != null)
				{
					if(treasureData.ten_bluediamond > App.game.localUserData.Crystal)
					{
						string text = App.game.multiLangMgr.GetText("hint_noenough_crystal", null);
						ObtainTipsFrame.AddStringTip(text);
					}
					else
					{
						isTenReceiveLuck = true;
						MsgGift.SendReceiveLucky(MsgGift.OpenTreasureTypeE.PetCostRes, isTenReceiveLuck);
					}
				}
			}
			else if(openTreasureType == MsgGift.OpenTreasureTypeE.PetCostDiamond)
			{
				s_treasure_info.s_treasure_info_data treasureData = s_treasure_info.GetDataById(treasureIdDia);
				if(treasureData != null)
				{
					if(treasureData.ten_bluediamond > App.game.localUserData.Diaminds_Blue)
					{
						string text = App.game.multiLangMgr.GetText("hint_noenough_coin", null);
						ObtainTipsFrame.AddStringTip(text);
					}
					else
					{
						isTenReceiveLuck = true;
						MsgGift.SendReceiveLucky(MsgGift.OpenTreasureTypeE.PetCostDiamond, isTenReceiveLuck);
					}
				}
			}
		}

		private void	PetOpenTreasureEffect_EffectClickItem(string msg)
		{
			// msg is the slot index as text; a non-numeric value makes int.Parse throw.
			int index = int.Parse(msg);
			// Pet slots get ObjItemID 0 in ResponseReceiveLucky, so only non-pet slots open a
			// tooltip.
			if(PetOpenTreasureEffect.Instance.EffectItemsList[index].ObjItemID > 0)
			{
				ToolTipsMgr.Instance.CreateItemTips(
					PetOpenTreasureEffect.Instance.EffectItemsList[index].ObjItemID,
					PetOpenTreasureEffect.Instance.EffectItemsList[index].Icon.transform.position,
					PetOpenTreasureEffect.Instance.EffectItemsList[index].ObjItemType);
			}
		}

		private void	PetOpenTreasureEffect_Confirm(string msg)
		{
			// Closes the frame first, then unregisters it, which runs UnRegisteEvents and drops
			// the pet model.
			App.game.guiMgr.CloseFrame("PetOpenTreasureEffect");
			UnRegister();
		}

		/// <summary>
		/// Swaps entries of the three parallel arrays in lockstep, so each type, id and count stays
		/// together. rd.Next(0, lenth) returns a value from 0 to Length-2. With one element, lenth
		/// is 0, Next returns 0, index equals i, and nothing moves. Empty arrays skip the loop.
		/// </summary>
		private void IntRandom(ref ItemType[] itemTypes, ref int[] item, ref int[] itemNum)
		{
			System.Random rd = new System.Random();
			int index = 0;
			ItemType temp1 = 0;
			int temp2 = 0;
			int temp3 = 0;
			int lenth = itemTypes.Length - 1;
			
			for (int i = 0; i < itemTypes.Length; i++)
			{
				index = rd.Next(0, lenth);

				if (index != i)
				{
					temp1 = itemTypes[i];
					itemTypes[i] = itemTypes[index];
					itemTypes[index] = temp1;
					
					temp2 = item[i];
					item[i] = item[index];
					item[index] = temp2;

					temp3 = itemNum[i];
					itemNum[i] = itemNum[index];
					itemNum[index] = temp3;
				}
			}
		}

		public void ResponseReceiveLucky(MsgGift.OpenTreasureTypeE type, ItemType[] itemTypes, int[] item, int[] itemNum)
		{
			// Reorders the reward arrays before any slot is filled, so the display order is the
			// shuffled order.
			IntRandom(ref itemTypes, ref item, ref itemNum);

			openTreasureType = type;
			// Comma-separated item bigtype ids. Items of these types get the highlight background.
			string[] openTreasureHighQuality = SysDef.GetConfig("openTreasure_high_quality").Split(',');
			bool oneFlag = false;
			// Exactly one reward means a single draw; any other length uses the multi-slot layout
			// with one slot per reward.
			if (item.Length == 1)
			{
				oneFlag = true;
				PetOpenTreasureEffect.Instance.CreateItems(1);
			}
			else
			{
				oneFlag = false;
				PetOpenTreasureEffect.Instance.CreateItems(item.Length);
			}
			
			string iconName = string.Empty;
			string outLine = string.Empty;
			int quality = 1;
			string itemName = string.Empty;

			bool isChip = false;
			// isPet and hasItem are not reset inside the loop, so they mean any pet and any
			// already-owned pet among all rewards. isHas and isChip are reset for each reward.
			bool isPet = false;
			bool isHas = false;
			bool hasItem = false;
			hasPet = false;
			string modelName = string.Empty;
			PetMgr.PetInfo petInfo = null;
			s_item_info.s_item_info_data itemData = null;
			List<s_pet_info_info.s_pet_info_info_data> petData = null;
			List<s_resources_info.s_resources_info_data> resData = null;
			List<s_pet_evolution_info.s_pet_evolution_info_data> evolutionData = null;
			for (int i = 0; i < item.Length; i++)
			{
				quality = 1;
				isChip = false;
				isHas = false;
				// A reward whose type has a row in s_resources_info takes that row's icon and name
				// and keeps quality 1. Only types without such a row reach the switch.
				resData = s_resources_info.GetDataByQuery(new string[]{"type"}, new string[]{"=="}, new string[]{((int)itemTypes[i]).ToString()});
				PetOpenTreasureEffect.Instance.EffectItemsList[i].NeedEffectBg = false;
				PetOpenTreasureEffect.Instance.EffectItemsList[i].NeedRes = false;
				if (resData.Count > 0)
				{
					iconName = resData[0].icon;
					itemName = App.game.multiLangMgr.GetText(resData[0].name);
				}
				else
				{
					switch (itemTypes[i])
					{
						case ItemType.Item:
							itemData = s_item_info.GetDataById(item[i]);
							iconName = itemData.icon;
							itemName = App.game.multiLangMgr.GetText(itemData.name);
							quality = itemData.quality;
							int j = 0;
							// Searches the config list for the item's bigtype. Example: config
							// "3,5" with bigtype 5 stops at j=1 < 2, so quality 4 or more gives
							// the highlight. Bigtype 2 ends at j=2, giving no highlight.
							for(; j < openTreasureHighQuality.Length; j++)
							{
								if(int.Parse(openTreasureHighQuality[j]) == itemData.bigtype)
									break;
							}
							if(j < openTreasureHighQuality.Length && quality >= 4)
								PetOpenTreasureEffect.Instance.EffectItemsList[i].NeedEffectBg = true;
							else
								PetOpenTreasureEffect.Instance.EffectItemsList[i].NeedEffectBg = false;

							if (itemData.bigtype == (int)lib.Item.ItemBigType.CHIP)
								isChip = true;
							break;
						case ItemType.Pet:
							petData = s_pet_info_info.GetDataByQuery(new string[]{"type"}, new string[]{"=="}, new string[]{item[i].ToString()});
							evolutionData = s_pet_evolution_info.GetDataByQuery(new string[]{"pet_id"}, new string[]{"=="}, new string[]{item[i].ToString()});
							iconName = petData[0].icon;
							itemName = App.game.multiLangMgr.GetText(evolutionData[0].name);
							
							// The pet's decompose item icon and amount are shown in the slot.
							// NeedRes below decides whether they are used.
							itemData = s_item_info.GetDataById(petData[0].decompose_itemid);
							PetOpenTreasureEffect.Instance.EffectItemsList[i].petResIcon.SetTexture(itemData.icon);
							PetOpenTreasureEffect.Instance.EffectItemsList[i].PetResNum = petData[0].decompose_itemid_number.ToString();

							// Searches the pets the player already has. A match marks this slot as
							// a duplicate and sets the flags read after the loop and by the
							// coroutine.
							for (int k = 0, n = PetMgr.Instance.GetPetCount(); k < n; k++)
							{
								petInfo = PetMgr.Instance.GetPetByIndex(k);
								if (petInfo.Id == item[i])
								{
									PetOpenTreasureEffect.Instance.EffectItemsList[i].NeedRes = true;
									isHas = true;
									hasItem = true;
									hasPet = true;
									break;
								}
							}
							isPet = true;
							List<s_pet_evolution_info.s_pet_evolution_info_data> petEvolutionData = s_pet_evolution_info.GetDataByQuery(new string[]{"pet_id"}, new string[]{"=="}, new string[]{item[i].ToString()});
							// A new pet is added locally with zero level, experience and combat,
							// and the quality from its first evolution row.
							if (!isHas)
							{//add
								PetMgr.PetInfo newPetInfo = new PetMgr.PetInfo();
								newPetInfo.Id = item[i];
								newPetInfo.fight = 0;
								newPetInfo.defend = false;
								newPetInfo.follow = false;
								newPetInfo.quality = petEvolutionData[0].quality;
								newPetInfo.combat = 0;
								newPetInfo.level = 0;
								newPetInfo.curExp = 0;
								PetMgr.Instance.AddPet(newPetInfo);

								// Re-reads the last list entry, assuming AddPet appended it, so
								// rank and success rate are set on the stored entry.
								int index = PetMgr.Instance.petInfoList.Count - 1;
								newPetInfo = PetMgr.Instance.GetPetByIndex(index);
								PetMgr.Instance.SetRank(index, 0);
								List<s_pet_step_info.s_pet_step_info_data>	datas = s_pet_step_info.GetDataByQuery(
									new string[]{"stepNum"},
									new string[]{"=="},
									new string[]{1.ToString()});
								if(datas.Count > 0)
								{
									newPetInfo.promoteSuccessRate = datas[0].basicSuccessRate;
								}
								App.game.localUserData.owePetId.Add(item[i]);
							}
							// The pet's frame image is used as the slot's quality background
							// further down.
							outLine = petEvolutionData[0].image_kuang;
							

							PetOpenTreasureEffect.Instance.EffectItemsList[i].NeedEffectBg = true;
							break;
					}
				}

				//get iconData
				PetOpenTreasureEffect.Instance.EffectItemsList[i].SetIcon(iconName);
				
				//ischip
				PetOpenTreasureEffect.Instance.EffectItemsList[i].SetChipEnable(isChip);
				
				//bg
				if (itemTypes[i] != ItemType.Pet)
				{
					PetOpenTreasureEffect.Instance.EffectItemsList[i].SetPetIconBg(false);
					PetOpenTreasureEffect.Instance.EffectItemsList[i].SetQuality(CommonTools.GetItemQualityBg(quality));
					PetOpenTreasureEffect.Instance.EffectItemsList[i].ObjItemID = item[i];
					PetOpenTreasureEffect.Instance.EffectItemsList[i].ItemNum = "x"+itemNum[i];
					PetOpenTreasureEffect.Instance.EffectItemsList[i].ObjItemType = (int)ItemType.Item;
				}
				else
				{
					PetOpenTreasureEffect.Instance.EffectItemsList[i].SetPetIconBg(true);
					PetOpenTreasureEffect.Instance.EffectItemsList[i].SetQuality(outLine);
					
					PetOpenTreasureEffect.Instance.EffectItemsList[i].ObjItemID = 0;
					PetOpenTreasureEffect.Instance.EffectItemsList[i].ItemNum = string.Empty;
					PetOpenTreasureEffect.Instance.EffectItemsList[i].ObjItemType = 0;
				}
				PetOpenTreasureEffect.Instance.EffectItemsList[i].Title = itemName;
			}

			if(oneFlag)
			{
				PetOpenTreasureEffect.Instance.PlayOne(isPet);

				if(isPet)
				{
					petData = s_pet_info_info.GetDataByQuery(new string[]{"type"}, new string[]{"=="}, new string[]{item[0].ToString()});
					evolutionData = s_pet_evolution_info.GetDataByQuery(new string[]{"pet_id"}, new string[]{"=="}, new string[]{item[0].ToString()});
					// Both branches hide the one-draw resource display. For an owned pet,
					// pet_info_data is kept so the coroutine can show it after the reveal.
					if(isHas)
					{
						pet_info_data = petData[0];
						PetOpenTreasureEffect.Instance.SetOnePetResEnable(false);
					}
					else
					{
						PetOpenTreasureEffect.Instance.SetOnePetResEnable(false);
					}
					PetOpenTreasureEffect.Instance.OnePetName = App.game.multiLangMgr.GetText(evolutionData[0].name);
					// modelName is set only for a single pet reward. In every other case
					// UpdatePetModel just removes any previous model.
					modelName = petData[0].model;
				}
			}
			else
			{
				// The ten-draw resource display shows if any reward was an already-owned pet.
				PetOpenTreasureEffect.Instance.SetTenPetResEnable(hasItem);
				PetOpenTreasureEffect.Instance.PlayTen();
			}

			UpdatePetModel(modelName);
		}
		private void	PlayOneMusic()
		{
			App.game.guiMgr.PlayMenuSound("OpenTreasureOneMusic");
		}
		
		private void	PlayTenMusic()
		{
			App.game.guiMgr.PlayMenuSound("OpenTreasureTenMusic");
		}

		/// <summary>
		/// Replaces the current pet model. An empty name only clears it, so no coroutine starts.
		/// </summary>
		private void	UpdatePetModel(string modelName)
		{
			if (pet != null)
			{
				pet.DestroyModel();
				pet = null;
			}

			if (string.IsNullOrEmpty(modelName))
				return;
			
			pet = ModelFact.CreateSingleModel(modelName);
			pet.baseModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
			pet.baseModel.GetComponent<Animation>().CrossFade("breath");
			petModel = pet.baseModel;
			SkinnedMeshRenderer[] petMeshs = pet.baseModel.GetComponentsInChildren<SkinnedMeshRenderer>();
			for( int i = 0;i<petMeshs.Length;i++)
			{
				// Every skinned mesh gets the "Seed/chooseCharacter" shader, and every transform,
				// including inactive ones, moves to the GUI layer so the GUI camera renders the
				// model.
				petMeshs[i].material.shader = Shader.Find("Seed/chooseCharacter");
			}
			int guiLayer = LayerMask.NameToLayer("GUI");
			pet.baseModel.layer = guiLayer;
			Transform[] trans = pet.baseModel.GetComponentsInChildren<Transform>(true);
			foreach(Transform t in trans)
			{
				t.gameObject.layer = guiLayer;
			}

			pet.baseModel.transform.parent = PetOpenTreasureEffect.Instance.model.transform;
			pet.baseModel.transform.localPosition = new Vector3(0f,-85f,500f);
			// The name and model start at zero scale. They stay hidden while the fx_ui_chouchongwu
			// effect plays and appear when the coroutine scales them up.
			PetOpenTreasureEffect.Instance.onePetName.transform.localScale = Vector3.zero;
			pet.baseModel.transform.localScale = Vector3.zero;
			pet.baseModel.transform.eulerAngles = new Vector3(0, 147, 0);
			PetOpenTreasureEffect.Instance.model.UpCount = 0;
			petEffect = App.game.resMgr.Instantiate("fx_ui_chouchongwu", false) as GameObject;
			petEffect.transform.parent = PetOpenTreasureEffect.Instance.model.transform;
			petEffect.transform.localScale = Vector3.one;
			petEffect.transform.localPosition = Vector3.zero;

			
			// Runs on the view's MonoBehaviour, so the reveal depends on that object staying
			// active.
			PetOpenTreasureEffect.Instance.StartCoroutine(OnModelEffectPlayedEnd());
		}

		/// <summary>
		/// After 1.2 seconds, it scales the model to 90, shows the name and buttons, and destroys
		/// the summon effect.
		/// </summary>
		private IEnumerator  OnModelEffectPlayedEnd()
		{
			App.game.guiMgr.PlayMenuSound("pet_zhaohuan");
			yield return new WaitForSeconds(1.2f);
			float scale = 90f;
			petModel.transform.localScale = new Vector3(scale, scale, scale);
			PetOpenTreasureEffect.Instance.onePetName.transform.localScale = Vector3.one;
			PetOpenTreasureEffect.Instance.oneConfirmBtn.localScale = Vector3.one;
			PetOpenTreasureEffect.Instance.oneBtn.localScale = Vector3.one;
			App.game.resMgr.Destory(petEffect, false, true);
			petEffect = null;

			// hasPet can only be true here after a single draw of an owned pet, which is the case
			// where pet_info_data was stored. Both values are cleared so the next response starts
			// clean.
			if(hasPet)
			{
				PetOpenTreasureEffect.Instance.SetOnePetResEnable(true);
				PetOpenTreasureEffect.Instance.OnePetResNum = pet_info_data.decompose_itemid_number.ToString();
				s_item_info.s_item_info_data itemData = s_item_info.GetDataById(pet_info_data.itemid);
				PetOpenTreasureEffect.Instance.onePetResIcon.SetTexture(itemData.icon);
				hasPet = false;
				pet_info_data = null;
			}
		}
	}
}
