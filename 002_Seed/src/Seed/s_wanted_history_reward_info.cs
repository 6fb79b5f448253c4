/*
 * Exposes the s_wanted_history_reward_info table as s_wanted_history_reward_info_data objects with
 * four integer columns: id, level_min, level_max and coin. These objects are cached in the static
 * dataMap by id. Single lookups go through GetDataById and AddData, and the GetDataByQuery
 * overloads pass filters to SelectWhere before readData merges the rows into the cache.
 * LoadAllData reloads the whole table.
 */
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;

namespace Seed{
	class s_wanted_history_reward_info{
		private const string tableName = "s_wanted_history_reward_info";
		// key is id, value is the data
		public static Dictionary<int, s_wanted_history_reward_info_data> dataMap = new Dictionary<int, s_wanted_history_reward_info_data>();

		//获取数据表行数
		public static int GetDataCount(){
			// Counts rows in the database, independent of what dataMap currently holds.
			int result = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return result;
		}

		public static int GetDataCount(string[] col, string[] op, string[] value) {
			// The conditions are parallel arrays, for example {"id"}, {"="}, {"4"}.
			int result = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return result;
		}

		private static bool AddData(int idParm) {
			string idStr = Convert.ToString(idParm);
			// For an idParm of 4, this selects all columns where id = "4".
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { idStr });
			// A missing row returns false and adds nothing to dataMap.
			if (!reader.Read()) {
				return false;
			}
			s_wanted_history_reward_info_data mData = gen_item(reader);
			// Reached only from GetDataById after ContainsKey failed, so this Add does not hit an
			// existing key.
			dataMap.Add(mData.id, mData);
			App.game.dataBaseMgr.staticDBA.Close ();
			return true;
		}

		public static s_wanted_history_reward_info_data GetDataById(int id) {
			// A cache miss triggers one query; a hit skips the database entirely.
			if (!dataMap.ContainsKey(id)) {
				if (!AddData(id)) {
					Debuger.Log("this id cant be found: " + id);
					// Null signals an id absent from both dataMap and the table.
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
		private static List<s_wanted_history_reward_info_data> readData(SqliteDataReader reader){
			List<s_wanted_history_reward_info_data> result = new List<s_wanted_history_reward_info_data> ();
			while (reader.Read()) {
				s_wanted_history_reward_info_data data = gen_item(reader);			
				// Cached objects are never replaced here, but every row read is still returned.
				if(!dataMap.ContainsKey(data.id)){
					dataMap.Add(data.id, data);
				}
				result.Add(data);				
			}
			// Called once the reader has yielded its last row.
			App.game.dataBaseMgr.staticDBA.Close ();
				
			return result;
		}
		
		public static List<s_wanted_history_reward_info_data> GetDataByQuery(string[] col, string[] op, string[] value){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value);
			List<s_wanted_history_reward_info_data> result = readData(reader);
			return result;
		}

		public static List<s_wanted_history_reward_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_wanted_history_reward_info_data> result = readData(reader);
			return result;
		}

		public static List<s_wanted_history_reward_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count){
			// start and count are handed to SelectWhere without change.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_wanted_history_reward_info_data> result = readData(reader);
			return result;
		}

		public static List<s_wanted_history_reward_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_wanted_history_reward_info_data> result = readData(reader);
			return result;
		}

		public static void LoadAllData() {
			// Clearing first keeps dataMap.Add from throwing on ids loaded earlier.
			UnLoadAllData ();
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable (tableName);
			while (reader.Read()) {
				s_wanted_history_reward_info_data data = gen_item(reader);
				// Duplicate ids in the table make this Add throw.
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close ();
		}

		private static s_wanted_history_reward_info_data gen_item(SqliteDataReader dataReader){
				// Columns are read by name; all four must exist and hold non-null integers.
				int id = dataReader.GetInt32 (dataReader.GetOrdinal ("id"));
				int level_min = dataReader.GetInt32 (dataReader.GetOrdinal ("level_min"));
				int level_max = dataReader.GetInt32 (dataReader.GetOrdinal ("level_max"));
				int coin = dataReader.GetInt32 (dataReader.GetOrdinal ("coin"));
			// All four arguments are int, so their order must match the constructor's.
			s_wanted_history_reward_info_data data = new s_wanted_history_reward_info_data(id, level_min, level_max, coin);
			return data;
		}

		public static void UnLoadAllData() {
			dataMap.Clear ();
		}

		/*excel表格字段说明
		 * 
			第几个悬赏令	
			等级区间	
			等级区间	
			礼包数量

		 */

		public class s_wanted_history_reward_info_data {
			/// <summary>
			/// Readonly fields, fixed at construction and shared by every caller of the same id.
			/// </summary>
			public readonly int id;
			public readonly int level_min;
			public readonly int level_max;
			public readonly int coin;
			public s_wanted_history_reward_info_data(int id,
					int level_min,
					int level_max,
					int coin){
				this.id = id;
				this.level_min = level_min;
				this.level_max = level_max;
				this.coin = coin;
			}
		}
	}
}
