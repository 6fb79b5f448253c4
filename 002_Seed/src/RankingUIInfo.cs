using UnityEngine;

public class RankingUIInfo {
	/// <summary>
	/// Carries the data for one leaderboard row; uiId also sets the row's vertical slot.
	/// </summary>
	public class RankInfo
	{
		public int uiId;

		//[Common] set RankingItem value
		public bool isBase;

		//[Common]
		public int level;

		//[Base] set RankingItem value
		public bool isMine;
		public string nickName;
		public string value1;
		public string value2;

		//[Mine] set RankingItem value
		public string typeName;
		public bool isOut;
	}
}
