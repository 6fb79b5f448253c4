/*
 * Provides cached, id-keyed access to the s_sociaty_juyitang_info table, whose rows carry an id, a
 * sociaty_level and an upgrade_cost. Rows reach the static dataMap either one at a time through
 * GetDataById or in bulk through GetDataByQuery and LoadAllData. UnLoadAllData empties the cache
 * so that later lookups go back to the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace Seed {
	class s_sociaty_juyitang_info {
		private const string tableName = "s_sociaty_juyitang_info";
		public s_sociaty_juyitang_info() {
		}

		/// <summary>
		/// Immutable row record. Its three readonly ints are set once by the constructor that
		/// gen_item calls.
		/// </summary>
		public class s_sociaty_juyitang_info_data {
			public readonly int id;
			public readonly int sociaty_level;
			public readonly int upgrade_cost;
			public s_sociaty_juyitang_info_data(int id, int sociaty_level, int upgrade_cost) {
				this.id = id;
				this.sociaty_level = sociaty_level;
				this.upgrade_cost = upgrade_cost;
			}
		}
		public static Dictionary<int, s_sociaty_juyitang_info_data> dataMap = new Dictionary<int, s_sociaty_juyitang_info_data>();

		public static int GetDataCount() {
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}

		/// <summary>
		/// Counts matching rows directly in the database, using the same column, operator and value
		/// arrays as GetDataByQuery. The count ignores dataMap, so it reflects the table rather
		/// than what has been cached.
		/// </summary>
		public static int GetDataCount(string[] col, string[] op, string[] value) {
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return count;
		}

		private static bool AddData(int idParm) {
			string whereValue1 = Convert.ToString(idParm);
			SqliteDataReader sqReader;
			sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { whereValue1 });
			if (!sqReader.Read()) {
				return false;
			}
			s_sociaty_juyitang_info_data data = gen_item(sqReader);
			dataMap.Add(data.id, data);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}
		/// <summary>
		/// Example: with an empty cache, a call for id 3 queries the table and stores the row. If
		/// no row has id 3, a log line is written and null is returned, and nothing is cached, so
		/// the next call for 3 queries again.
		/// </summary>
		public static s_sociaty_juyitang_info_data GetDataById(int id) {
			if (!dataMap.ContainsKey(id)) {
				if (!AddData(id)) {
					Debuger.Log("this id cant be found: " + id);
					return null;
				}
			}
			return dataMap[id];
		}
		private static List<s_sociaty_juyitang_info_data> readData(SqliteDataReader reader) {
			List<s_sociaty_juyitang_info_data> list = new List<s_sociaty_juyitang_info_data>();
			while (reader.Read()) {
				s_sociaty_juyitang_info_data data = gen_item(reader);
				if (!dataMap.ContainsKey(data.id)) {
					dataMap.Add(data.id, data);
				}
				list.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return list;
		}
		/// <summary>
		/// col, op and value are parallel arrays handed to SelectWhere, as AddData does with
		/// {"id"}, {"="} and the id text. Every row returned joins the list, but only ids missing
		/// from dataMap are added to the cache.
		/// </summary>
		public static List<s_sociaty_juyitang_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);
			List<s_sociaty_juyitang_info_data> lst = readData(sqReader);
			return lst;
		}

		public static List<s_sociaty_juyitang_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);
			List<s_sociaty_juyitang_info_data> lst = readData(sqReader);
			return lst;
		}

		public static List<s_sociaty_juyitang_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);
			List<s_sociaty_juyitang_info_data> lst = readData(sqReader);
			return lst;
		}

		public static List<s_sociaty_juyitang_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
			List<s_sociaty_juyitang_info_data> lst = readData(sqReader);
			return lst;
		}

		/// <summary>
		/// Clearing before the read lets Add run without duplicate-key failures from earlier
		/// partial loads. Afterwards dataMap mirrors the full table until UnLoadAllData is called.
		/// </summary>
		public static void LoadAllData() {
			UnLoadAllData();
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while (sqReader.Read()) {
				s_sociaty_juyitang_info_data data = gen_item(sqReader);
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

		/// <summary>
		/// All three columns are read by name as 32-bit integers, in the order the constructor
		/// expects.
		/// </summary>
		static s_sociaty_juyitang_info_data gen_item(SqliteDataReader dataReader) {
			int m_id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int m_sociaty_level = dataReader.GetInt32(dataReader.GetOrdinal("sociaty_level"));
			int m_upgrade_cost = dataReader.GetInt32(dataReader.GetOrdinal("upgrade_cost"));
			s_sociaty_juyitang_info_data data = new s_sociaty_juyitang_info_data(m_id, m_sociaty_level, m_upgrade_cost);
			return data;
		}

		public static void UnLoadAllData() {
			dataMap.Clear();
		}

	}
}
