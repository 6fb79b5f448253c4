/*
 * Shows the activity introduction dialog: Register creates and displays it, Start resets the
 * reward slots, and callers fill in the description with SetActivityInfo and the reward icons with
 * AddItems. Each icon's button tag is parsed again by the tooltips handler. GetEffectIndex maps an
 * item quality to the effect shown on the icon.
 */
using System;


namespace Seed
{
	internal class ActivityIntroductionFrame : GUIFrame
	{
		public static ActivityIntroductionFrame Instance = null;
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<ActivityIntroductionFrame>("ActivityIntroduction");
			App.game.guiMgr.ShowFrame("ActivityIntroduction", false);
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("ActivityIntroduction");
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("ActivityIntroduction_ClickBg", ActivityIntroduction_ClickBg);
			App.game.guiMgr.RegisterEvent("ActivityIntroduction_Close", ActivityIntroduction_Close);
            App.game.guiMgr.RegisterEvent("ActivityIntroduction_Tooltips", ActivityIntroduction_Tooltips);

            App.game.guiMgr.RegisterCloseEvent("ActivityIntroduction", ActivityIntroduction_Close);
		}
		
		public override void UnRegisteEvents()
		{
			App.game.guiMgr.UnRegisterEvent("ActivityIntroduction_ClickBg");
			App.game.guiMgr.UnRegisterEvent("ActivityIntroduction_Close");
            App.game.guiMgr.UnRegisterEvent("ActivityIntroduction_Tooltips");
			Instance = null;

            App.game.guiMgr.UnRegisterCloseEvent("ActivityIntroduction");
		}
		
		private void CloseDialog()
		{
			App.game.guiMgr.CloseFrame("ActivityIntroduction");
		    UnRegister();
		}

	    public override void Start()
		{
			base.Start();
		    ActivityIntroduction.instance.ResetItems();
		}
		
		public override void Update()
		{
			base.Update();
		}
		
		public void SetActivityInfo(string str)
		{
			ActivityIntroduction.instance.desc.text = str;
		}
		
		public void AddItems(int id)
		{
			s_drop_packet_info.s_drop_packet_info_data dropData = s_drop_packet_info.GetDataById(id);
			if(dropData != null)
			{
				string packetStr = string.Empty;
				
				// The player's career selects a career-specific drop string; careers outside 1 to
				// 4 leave it empty.
				switch(App.game.localUserData.Career)
				{
				case 1:
					packetStr = dropData.hzdropout;
					break;
				case 2:
					packetStr = dropData.hldropout;
					break;
				case 4:
					packetStr = dropData.kndropout;
					break;
				case 3:
					packetStr = dropData.tzdropout;
					break;
				}
				
				// A string shorter than two characters, including the empty one, falls back to the
				// generic packet list.
				if(packetStr.Length < 2)
				{
					packetStr = dropData.packet;
				}
				
				// Entries are separated by ';' and each is read as "type,id,...", with entry i
				// filling slot i.
				string[] packetList = packetStr.Split(';');
				
				for(int i = 0; i < packetList.Length; i++)
				{
					string pStr = packetList[i];
					
					string[] packetBody = pStr.Split(',');
					
					// Entries with fewer than three fields are skipped but still use up their
					// index, so the matching slot is left as it was.
					if(packetBody.Length > 2)
					{
						int packetType = System.Convert.ToInt32(packetBody[0]);
						int packetId = System.Convert.ToInt32(packetBody[1]);
						
						ActivityInfoItem item = ActivityIntroduction.instance.GetItemByIndex(i);
						
						if(item != null)
						{
							item.gameObject.SetActive( true );
							
							NGUIButtonEvent btEvent = item.GetComponent<NGUIButtonEvent>();
							// The tag is "id,type", the reverse of the packet order, because
							// ActivityIntroduction_Tooltips reads the id first.
							btEvent.Tag = packetId.ToString() + "," + packetType.ToString();
							
							string iconStr = string.Empty;
							
							// Types 5 and 13 are looked up in the item table for icon, quality and
							// effect. Other types use the icon for id 0 with quality 0 and effect
							// 0.
							if(packetType == 5 || packetType == 13)
							{
								s_item_info.s_item_info_data itemData = s_item_info.GetDataById(packetId);
								if(itemData != null)
								{
									iconStr = CommonTools.GetPackageResIconName(packetType, packetId);
									item.icon.SetTexture(iconStr);
									item.SetQuality( itemData.quality );
                                    item.SetEffect(GetEffectIndex(itemData.quality));
								}
							}
							else
							{
								iconStr = CommonTools.GetPackageResIconName(packetType, 0);
								item.icon.SetTexture(iconStr);
								item.SetQuality(0);
                                item.SetEffect(0);
							}
						}
					}
				}
			}
		}

        private void ActivityIntroduction_ClickBg(string msg)
        {
            App.game.guiMgr.CloseFrame("ActivityIntroduction");
            UnRegister();
        }

		private void ActivityIntroduction_Close(string msg)
		{
			App.game.guiMgr.CloseFrame("ActivityIntroduction");
		    UnRegister();
		}

	    private void ActivityIntroduction_Tooltips(string msg)
	    {
            int id = int.Parse(msg.Split(',')[0]);
            int type = int.Parse(msg.Split(',')[1]);
            
            // An id of zero or below shows no tooltip.
            if (id > 0)
            {
                ToolTipsMgr.Instance.CreateItemTips(id, type);
            } 
	    }

        /// <summary>
        /// Maps quality to an effect index: blue gives 4, purple 3, orange 2 and yellow 1. Normal,
        /// green and any other value give 0.
        /// </summary>
        public int GetEffectIndex(int quality)
        {
            int ret = 0;
            switch ((proto.EquipmentCommon.EquipQuality_E)quality)
            {
                case proto.EquipmentCommon.EquipQuality_E.normal:
                    ret = 0;
                    break;
                case proto.EquipmentCommon.EquipQuality_E.green:
                    ret = 0;
                    break;
                case proto.EquipmentCommon.EquipQuality_E.blue:
                    ret = 4;
                    break;
                case proto.EquipmentCommon.EquipQuality_E.purple:
                    ret = 3;
                    break;
                case proto.EquipmentCommon.EquipQuality_E.orange:
                    ret = 2;
                    break;
                case proto.EquipmentCommon.EquipQuality_E.yellow:
                    ret = 1;
                    break;
                default:
                    ret = 0;
                    break;
            }
            return ret;
        }
	}
}
