/*
 * Caches rows of the s_boss_one_info SQLite table as readonly records keyed by id in a static
 * dictionary. GetDataById checks that dictionary and, on a miss, fetches one row through AddData.
 * The query overloads run filtered selects and add new rows to the same cache, while LoadAllData
 * replaces the cache with the whole table. Each reading path builds records with gen_item and then
 * calls Close on the shared accessor.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed {
	class s_boss_one_info {
		const string tableName = "s_boss_one_info";
		public class s_boss_one_info_data {
			public readonly int id;
			public readonly int level_min;
			public readonly int level_max;
			public readonly string package;
		
			public s_boss_one_info_data(int id, int level_min, int level_max, string package){
				
				this.id = id;
				this.level_min = level_min;
				this.level_max = level_max;
				this.package = package;
			}
		}
		public s_boss_one_info() {
		}
		/// <summary>
		/// Shared by every method here and public, so outside code sees the same cache; it holds
		/// only what has been loaded so far.
		/// </summary>
		public static Dictionary<int, s_boss_one_info.s_boss_one_info_data> dataMap = new Dictionary<int, s_boss_one_info.s_boss_one_info_data>();
		/// <summary>
		/// Counts rows in the database, not in dataMap, so the result does not depend on what is
		/// cached.
		/// </summary>
		public static int GetDataCount() {
			int rowCount = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return rowCount;
		}
		public static int GetDataCount(string[] col, string[] op, string[] value) {
			int rowCount = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return rowCount;
		}
		/// <summary>
		/// Formats the id as the string SelectWhere takes (7 becomes "7"). It is called only after
		/// a cache miss, so the Add below cannot meet an existing key.
		/// </summary>
		static bool AddData(int idParm) {
			string value = Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { value });
			if (!reader.Read()) {
				App.game.dataBaseMgr.staticDBA.Close();
				return false;
			}
			s_boss_one_info.s_boss_one_info_data item = gen_item(reader);
			dataMap.Add(item.id, item);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}
		public static s_boss_one_info.s_boss_one_info_data GetDataById(int id) {
			// AddData runs only on a miss. With an empty cache, GetDataById(7) fetches, caches and
			// returns row 7; a second call returns that same instance; an id with no row logs and
			// returns null.
			if (!dataMap.ContainsKey(id) && !AddData(id)) {
				Debuger.Log("this id cant be found: " + id);
				return null;
			}
			return dataMap[id];
		}
		static List<s_boss_one_info.s_boss_one_info_data> readData(SqliteDataReader reader) {
			List<s_boss_one_info.s_boss_one_info_data> retArray = new List<s_boss_one_info.s_boss_one_info_data>();
			while (reader.Read()) {
				s_boss_one_info.s_boss_one_info_data item = gen_item(reader);
				// Cached entries are kept, yet the new item still goes into the result, so the
				// list and dataMap may hold different instances for one id.
				if (!dataMap.ContainsKey(item.id)) {
					dataMap.Add(item.id, item);
				}
				retArray.Add(item);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return retArray;
		}
		public static List<s_boss_one_info.s_boss_one_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);
			List<s_boss_one_info.s_boss_one_info_data> retArray = readData(reader);
			return retArray;
		}
		public static List<s_boss_one_info.s_boss_one_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);
			List<s_boss_one_info.s_boss_one_info_data> retArray = readData(reader);
			return retArray;
		}
		public static List<s_boss_one_info.s_boss_one_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);
			List<s_boss_one_info.s_boss_one_info_data> retArray = readData(reader);
			return retArray;
		}
		public static List<s_boss_one_info.s_boss_one_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
			List<s_boss_one_info.s_boss_one_info_data> retArray = readData(reader);
			return retArray;
		}
		public static void LoadAllData() {
			// Clearing first stops the unguarded Add from throwing on ids cached earlier; a
			// duplicate id within the table would still throw.
			UnLoadAllData();
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while (reader.Read()) {
				s_boss_one_info.s_boss_one_info_data item = gen_item(reader);
				dataMap.Add(item.id, item);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}
		static s_boss_one_info.s_boss_one_info_data gen_item(SqliteDataReader dataReader) {
			
		   // Columns are found by name, so table column order does not matter, but each must exist
		   // and hold the type read.
		   int id_0=dataReader.GetInt32(dataReader.GetOrdinal("id"));
		   int level_min_1=dataReader.GetInt32(dataReader.GetOrdinal("level_min"));
		   int level_max_2=dataReader.GetInt32(dataReader.GetOrdinal("level_max"));
		   string package_3=dataReader.GetString(dataReader.GetOrdinal("package"));
		return new s_boss_one_info.s_boss_one_info_data(id_0,level_min_1,level_max_2,package_3);
		}
		public static void UnLoadAllData(){
			dataMap.Clear();
		}
	}
}
