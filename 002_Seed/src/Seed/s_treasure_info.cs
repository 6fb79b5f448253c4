/*
 * Gives read access to the s_treasure_info table and caches each row as an s_treasure_info_data in
 * the static dataMap under its id. Single ids are fetched on demand through GetDataById and
 * AddData. Filtered queries run through the GetDataByQuery overloads and readData, and LoadAllData
 * swaps in the complete table. gen_item does the row-to-object step in every case, and
 * staticDBA.Close follows each finished read.
 */
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;

namespace Seed{
	class s_treasure_info{
		private const string tableName = "s_treasure_info";
		// key is id, value is the data
		public static Dictionary<int, s_treasure_info_data> dataMap = new Dictionary<int, s_treasure_info_data>();

		//获取数据表行数
		public static int GetDataCount(){
			// Queries the database rather than dataMap, so it counts rows whether or not they have
			// been loaded.
			int result = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return result;
		}

		public static int GetDataCount(string[] col, string[] op, string[] value) {
			int result = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return result;
		}

		private static bool AddData(int idParm) {
			string idStr = Convert.ToString(idParm);
			// Builds the condition id = idParm as three one-element arrays; an idParm of 12
			// becomes the string "12".
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { idStr });
			// An absent id leaves dataMap unchanged and reports false.
			if (!reader.Read()) {
				return false;
			}
			s_treasure_info_data mData = gen_item(reader);
			dataMap.Add(mData.id, mData);
			App.game.dataBaseMgr.staticDBA.Close ();
			return true;
		}

		public static s_treasure_info_data GetDataById(int id) {
			// Only a cache miss reaches the database; a hit returns the stored object directly.
			if (!dataMap.ContainsKey(id)) {
				if (!AddData(id)) {
					Debuger.Log("this id cant be found: " + id);
					// Null means the id is in neither dataMap nor the table.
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
		private static List<s_treasure_info_data> readData(SqliteDataReader reader){
			List<s_treasure_info_data> result = new List<s_treasure_info_data> ();
			while (reader.Read()) {
				s_treasure_info_data data = gen_item(reader);			
				// This check avoids the Add exception when a queried row is already cached; the
				// object cached first is the one kept.
				if(!dataMap.ContainsKey(data.id)){
					dataMap.Add(data.id, data);
				}
				result.Add(data);				
			}
			App.game.dataBaseMgr.staticDBA.Close ();
				
			return result;
		}
		
		/// <summary>
		/// No ordering or paging is requested here, and an empty list comes back when nothing
		/// matches.
		/// </summary>
		public static List<s_treasure_info_data> GetDataByQuery(string[] col, string[] op, string[] value){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value);
			List<s_treasure_info_data> result = readData(reader);
			return result;
		}

		public static List<s_treasure_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_treasure_info_data> result = readData(reader);
			return result;
		}

		/// <summary>
		/// start and count are passed to SelectWhere as given, and every row read is still merged
		/// into dataMap.
		/// </summary>
		public static List<s_treasure_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_treasure_info_data> result = readData(reader);
			return result;
		}

		public static List<s_treasure_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_treasure_info_data> result = readData(reader);
			return result;
		}

		public static void LoadAllData() {
			// This must run first, since dataMap.Add below throws on any id that is already
			// cached.
			UnLoadAllData ();
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable (tableName);
			while (reader.Read()) {
				s_treasure_info_data data = gen_item(reader);
				// Two rows with the same id in the table make this Add throw, leaving dataMap only
				// partly filled.
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close ();
		}

		/// <summary>
		/// Reads all eight values by column name; each column must exist and hold a non-null
		/// integer.
		/// </summary>
		private static s_treasure_info_data gen_item(SqliteDataReader dataReader){
				int id = dataReader.GetInt32 (dataReader.GetOrdinal ("id"));
				int type = dataReader.GetInt32 (dataReader.GetOrdinal ("type"));
				int level_min = dataReader.GetInt32 (dataReader.GetOrdinal ("level_min"));
				int level_max = dataReader.GetInt32 (dataReader.GetOrdinal ("level_max"));
				int one_drop_packet = dataReader.GetInt32 (dataReader.GetOrdinal ("one_drop_packet"));
				int ten_drop_packet = dataReader.GetInt32 (dataReader.GetOrdinal ("ten_drop_packet"));
				int one_bluediamond = dataReader.GetInt32 (dataReader.GetOrdinal ("one_bluediamond"));
				int ten_bluediamond = dataReader.GetInt32 (dataReader.GetOrdinal ("ten_bluediamond"));
			// Argument order must match the constructor; all eight values are int, so a mix-up
			// compiles without any warning.
			s_treasure_info_data data = new s_treasure_info_data(id, type, level_min, level_max, one_drop_packet, ten_drop_packet, one_bluediamond, ten_bluediamond);
			return data;
		}

		public static void UnLoadAllData() {
			dataMap.Clear ();
		}

		/*excel表格字段说明
		 * 
			id	唯一id
			type	1-3
			level_min	等级区间段
			level_max	null
			one_drop_packet	单次掉落包
			ten_drop_packet	10次掉落包
			one_bluediamond	单次货币消耗
			ten_bluediamond	10次货币消耗

		 */

		public class s_treasure_info_data {
			/// <summary>
			/// Fields are fixed at construction, and the same instance is returned to every caller
			/// that asks for its id.
			/// </summary>
			public readonly int id;
			public readonly int type;
			public readonly int level_min;
			public readonly int level_max;
			public readonly int one_drop_packet;
			public readonly int ten_drop_packet;
			public readonly int one_bluediamond;
			public readonly int ten_bluediamond;
			public s_treasure_info_data(int id,
					int type,
					int level_min,
					int level_max,
					int one_drop_packet,
					int ten_drop_packet,
					int one_bluediamond,
					int ten_bluediamond){
				this.id = id;
				this.type = type;
				this.level_min = level_min;
				this.level_max = level_max;
				this.one_drop_packet = one_drop_packet;
				this.ten_drop_packet = ten_drop_packet;
				this.one_bluediamond = one_bluediamond;
				this.ten_bluediamond = ten_bluediamond;
			}
		}
	}
}
