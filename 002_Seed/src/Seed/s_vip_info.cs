/*
 * Loads rows of the s_vip_info table into s_vip_info_data objects and keeps them in the static
 * dataMap keyed by id. GetDataById reads the cache first and falls back to AddData for a
 * single-row query. The GetDataByQuery overloads send filters, ordering and paging to
 * staticDBA.SelectWhere, then merge the rows into dataMap through readData. LoadAllData clears the
 * cache and refills it from the full table. gen_item is the only place a row becomes an object.
 */
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;

namespace Seed{
	class s_vip_info{
		private const string tableName = "s_vip_info";
		// key is id, value is the data
		public static Dictionary<int, s_vip_info_data> dataMap = new Dictionary<int, s_vip_info_data>();

		//获取数据表行数
		public static int GetDataCount(){
			// Counts table rows in the database; dataMap.Count can be smaller while the cache is
			// only partly loaded.
			int result = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return result;
		}

		public static int GetDataCount(string[] col, string[] op, string[] value) {
			// Each index i of col, op and value forms one condition, so the three arrays are
			// expected to have equal length.
			int result = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return result;
		}

		private static bool AddData(int idParm) {
			string idStr = Convert.ToString(idParm);
			// Selects every column of the row whose id equals idParm, written as text; for
			// example, 3 is sent as "3".
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { idStr });
			// With no matching row the method returns false before gen_item runs, and nothing is
			// cached.
			if (!reader.Read()) {
				return false;
			}
			s_vip_info_data mData = gen_item(reader);
			// Safe from a duplicate-key exception only because GetDataById calls this after a
			// failed ContainsKey check.
			dataMap.Add(mData.id, mData);
			App.game.dataBaseMgr.staticDBA.Close ();
			return true;
		}

		public static s_vip_info_data GetDataById(int id) {
			// The first request for an id queries the table, and every later request for it is a
			// dictionary lookup.
			if (!dataMap.ContainsKey(id)) {
				if (!AddData(id)) {
					// The id is logged and null is returned, so callers must handle a missing VIP
					// row.
					Debuger.Log("this id cant be found: " + id);
					return null;
				}
			}
			return dataMap[id];
		}
		/// <summary>
		/// Reads the data.
		/// </summary>
		/// <returns>The data.</returns>
		/// <param name="reader">Reader.</param>
		private static List<s_vip_info_data> readData(SqliteDataReader reader){
			List<s_vip_info_data> result = new List<s_vip_info_data> ();
			while (reader.Read()) {
				s_vip_info_data data = gen_item(reader);			
				// Rows already in dataMap keep their cached object, which means a query never
				// overwrites what GetDataById returned earlier.
				if(!dataMap.ContainsKey(data.id)){
					dataMap.Add(data.id, data);
				}
				// Every row read goes into the result, including ones whose id was already cached.
				result.Add(data);				
			}
			// Runs after the loop has consumed all rows of the reader.
			App.game.dataBaseMgr.staticDBA.Close ();
				
			return result;
		}
		
		public static List<s_vip_info_data> GetDataByQuery(string[] col, string[] op, string[] value){
			// With no ordering requested, the rows come in whatever order the reader returns them.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value);
			List<s_vip_info_data> result = readData(reader);
			return result;
		}

		public static List<s_vip_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp){
			// orderItem and orderOp are forwarded to SelectWhere as they are.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_vip_info_data> result = readData(reader);
			return result;
		}

		public static List<s_vip_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count){
			// start and count are forwarded as they are; the rows read are merged into dataMap
			// like any other query.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_vip_info_data> result = readData(reader);
			return result;
		}

		public static List<s_vip_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count){
			// Combines the filter, ordering and paging arguments in one SelectWhere call.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_vip_info_data> result = readData(reader);
			return result;
		}

		public static void LoadAllData() {
			// Emptying the cache first keeps the Add below from throwing on ids cached by earlier
			// lookups.
			UnLoadAllData ();
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable (tableName);
			while (reader.Read()) {
				s_vip_info_data data = gen_item(reader);
				// A duplicate id in the table makes this Add throw partway through, leaving
				// dataMap partly filled.
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close ();
		}

		/// <summary>
		/// Each column is found by name with GetOrdinal, so the table's column order is irrelevant.
		/// All 23 columns must exist and be non-null for the GetInt32 and GetString calls.
		/// </summary>
		private static s_vip_info_data gen_item(SqliteDataReader dataReader){
				int id = dataReader.GetInt32 (dataReader.GetOrdinal ("id"));
				string icon = dataReader.GetString (dataReader.GetOrdinal ("icon"));
				int value = dataReader.GetInt32 (dataReader.GetOrdinal ("value"));
				// itemid, itemid_money, strengthbuy, samsara, lucky, resetmoney, money and
				// taskmoney are kept as raw strings; nothing here splits or parses them.
				string itemid = dataReader.GetString (dataReader.GetOrdinal ("itemid"));
				string itemid_money = dataReader.GetString (dataReader.GetOrdinal ("itemid_money"));
				int diamond = dataReader.GetInt32 (dataReader.GetOrdinal ("diamond"));
				string txt = dataReader.GetString (dataReader.GetOrdinal ("txt"));
				int txt_top = dataReader.GetInt32 (dataReader.GetOrdinal ("txt_top"));
				int pet_promote = dataReader.GetInt32 (dataReader.GetOrdinal ("pet_promote"));
				string strengthbuy = dataReader.GetString (dataReader.GetOrdinal ("strengthbuy"));
				int pve_experience = dataReader.GetInt32 (dataReader.GetOrdinal ("pve_experience"));
				int wanted_challenge = dataReader.GetInt32 (dataReader.GetOrdinal ("wanted_challenge"));
				string samsara = dataReader.GetString (dataReader.GetOrdinal ("samsara"));
				int sevenwords = dataReader.GetInt32 (dataReader.GetOrdinal ("sevenwords"));
				int pve_sweep = dataReader.GetInt32 (dataReader.GetOrdinal ("pve_sweep"));
				string lucky = dataReader.GetString (dataReader.GetOrdinal ("lucky"));
				int resetcount = dataReader.GetInt32 (dataReader.GetOrdinal ("resetcount"));
				string resetmoney = dataReader.GetString (dataReader.GetOrdinal ("resetmoney"));
				string money = dataReader.GetString (dataReader.GetOrdinal ("money"));
				int awardmultiple = dataReader.GetInt32 (dataReader.GetOrdinal ("awardmultiple"));
				int taskcount = dataReader.GetInt32 (dataReader.GetOrdinal ("taskcount"));
				string taskmoney = dataReader.GetString (dataReader.GetOrdinal ("taskmoney"));
				int taskget = dataReader.GetInt32 (dataReader.GetOrdinal ("taskget"));
			// All 23 arguments are positional and many share a type, so their order must match the
			// constructor's parameters exactly.
			s_vip_info_data data = new s_vip_info_data(id, icon, value, itemid, itemid_money, diamond, txt, txt_top, pet_promote, strengthbuy, pve_experience, wanted_challenge, samsara, sevenwords, pve_sweep, lucky, resetcount, resetmoney, money, awardmultiple, taskcount, taskmoney, taskget);
			return data;
		}

		public static void UnLoadAllData() {
			// After this call, lookups reload rows one id at a time through AddData.
			dataMap.Clear ();
		}

		/*excel表格字段说明
		 * 
			id	唯一id
			icon	Vip图标
			value	贡献
			itemid	赠送道具
			itemid_money	赠送金币
			diamond	赠送钻石
			txt	vip体验描述
			txt_top	置顶
			pet_promote	宠物进阶
			strengthbuy	体力购买(按钻石重复购买)
			pve_experience	pve挂机（当无剩余次数单次增加挂机收益）
			wanted_challenge	悬赏挑战（当无剩余次数则可重置次数）	
			samsara	投胎	用逗号分隔	(动态改变随机概率 如|1-90=标记=0|%|91-100=标记=命运}
			sevenwords	七绝	用逗号分隔	出现道具的概率
			pve_sweep	pve扫荡（将会从下一楼层起）
			lucky	幸运星	用逗号分隔	道具幸运奖励（随机概率获得指定奖励)
			resetcount	重置次数	1-999（此处数量为间隔数量 如间隔3并且当前次数为3的倍数时则消耗指定道具数量）
			resetmoney	重置消耗道具及数量	-1（为重置道具级无上限 如500,111-1代表前500次消耗111个道具至无上限）
			money	重置消耗钻石及数量	-1（为重置钻石级无上限 如2,52-1代表低于3次消耗52个钻石至无上限）
			awardmultiple	vip等级奖励成倍（最大为9倍）	
			taskcount	悬赏任务技能次数	重置消耗参考悬赏次数
			taskmoney	悬赏任务技能次数	重置消耗参考悬赏次数
			taskget	悬赏任务接取	（1开启 0关闭 若vip等级满足则开启）

		 */

		public class s_vip_info_data {
			/// <summary>
			/// Every field is readonly, so cached instances can be handed out freely and keep the
			/// values read from the table.
			/// </summary>
			public readonly int id;
			public readonly string icon;
			public readonly int value;
			public readonly string itemid;
			public readonly string itemid_money;
			public readonly int diamond;
			public readonly string txt;
			public readonly int txt_top;
			public readonly int pet_promote;
			public readonly string strengthbuy;
			public readonly int pve_experience;
			public readonly int wanted_challenge;
			public readonly string samsara;
			public readonly int sevenwords;
			public readonly int pve_sweep;
			public readonly string lucky;
			public readonly int resetcount;
			public readonly string resetmoney;
			public readonly string money;
			public readonly int awardmultiple;
			public readonly int taskcount;
			public readonly string taskmoney;
			public readonly int taskget;
			/// <summary>
			/// Copies each argument into the field of the same name and does no validation or
			/// conversion.
			/// </summary>
			public s_vip_info_data(int id,
					string icon,
					int value,
					string itemid,
					string itemid_money,
					int diamond,
					string txt,
					int txt_top,
					int pet_promote,
					string strengthbuy,
					int pve_experience,
					int wanted_challenge,
					string samsara,
					int sevenwords,
					int pve_sweep,
					string lucky,
					int resetcount,
					string resetmoney,
					string money,
					int awardmultiple,
					int taskcount,
					string taskmoney,
					int taskget){
				this.id = id;
				this.icon = icon;
				this.value = value;
				this.itemid = itemid;
				this.itemid_money = itemid_money;
				this.diamond = diamond;
				this.txt = txt;
				this.txt_top = txt_top;
				this.pet_promote = pet_promote;
				this.strengthbuy = strengthbuy;
				this.pve_experience = pve_experience;
				this.wanted_challenge = wanted_challenge;
				this.samsara = samsara;
				this.sevenwords = sevenwords;
				this.pve_sweep = pve_sweep;
				this.lucky = lucky;
				this.resetcount = resetcount;
				this.resetmoney = resetmoney;
				this.money = money;
				this.awardmultiple = awardmultiple;
				this.taskcount = taskcount;
				this.taskmoney = taskmoney;
				this.taskget = taskget;
			}
		}
	}
}
