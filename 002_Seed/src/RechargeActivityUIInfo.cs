/*
 * Plain data holders for a recharge activity screen: tab entries, a briefing block, gift packages
 * and the reward items inside them. They carry no behaviour, and string fields start as empty
 * strings rather than null so a screen can read them before they are filled in.
 */
using UnityEngine;

public class RechargeActivityUIInfo
{
	public class TagInfo
	{
		public string iconName = string.Empty;

		public int uiId;

		public int numb;

		public bool isSelect;

		public int activityId;

		public int type;
	}

	public class Briefing
	{
		public string time = string.Empty;

		public string content = string.Empty;

		public bool forever;

		public bool recharge;

		public bool purchase;

		public int price;
	}

	public class GiftInfo
	{
		public string title = string.Empty;

		public string warning = string.Empty;

		/// <summary>
		/// Starts with four slots that are all null until someone assigns ItemInfo objects to them.
		/// </summary>
		public ItemInfo[] item = new ItemInfo[4];

		public int uiId;

		public int eventId;

		public bool receive;

		public bool receiveYet;

		public bool cantReceive;

		public bool purchase;

		public int price;

		public string purchaseTime = string.Empty;

		public string leftTime = string.Empty;

		public bool purchaseTimeFlag;
	}

	public class ItemInfo
	{
		public string iconName = string.Empty;

		public string bgName = string.Empty;

		public int numb;

		public bool isActive;

		public string itemName = string.Empty;

		public int itemId;

		public int itemType;
	}
}
