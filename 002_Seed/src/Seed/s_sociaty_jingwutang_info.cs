/*
 * Reads rows of the s_sociaty_jingwutang_info table from App.game.dataBaseMgr.staticDBA and turns
 * each into a readonly s_sociaty_jingwutang_info_data record, caching them in the static dataMap
 * by id. GetDataById loads a single row when its id is not cached. GetDataByQuery caches any
 * returned rows that are new. LoadAllData empties the cache and refills it from the whole table.
 * Each of these read paths builds rows through gen_item and then calls Close on staticDBA.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Mono.Data.Sqlite;

namespace Seed {
	class s_sociaty_jingwutang_info {
		private const string tableName = "s_sociaty_jingwutang_info";
		public s_sociaty_jingwutang_info() {
		}

		public class s_sociaty_jingwutang_info_data {
			public readonly int id;
			public readonly string openskill_max;
			public readonly int skillmax;
			public readonly int upgrade_cost;
			public readonly int limit_level;
			public readonly int maintain_cost;
			public readonly string skillopen;
			public s_sociaty_jingwutang_info_data(int id, string openskill_max, int skillmax, int upgrade_cost, int limit_level, int maintain_cost, string skillopen) {
				this.id = id;
				this.openskill_max = openskill_max;
				this.skillmax = skillmax;
				this.upgrade_cost = upgrade_cost;
				this.limit_level = limit_level;
				this.maintain_cost = maintain_cost;
				this.skillopen = skillopen;
			}
		}
		public static Dictionary<int, s_sociaty_jingwutang_info_data> dataMap = new Dictionary<int, s_sociaty_jingwutang_info_data>();

		public static int GetDataCount() {
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}

		public static int GetDataCount(string[] col, string[] op, string[] value) {
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return count;
		}

		/// <summary>
		/// Queries for the row whose id equals idParm, passing the id as text in single-element
		/// column, operator and value arrays, then caches it. Returns false when the reader yields
		/// no row. The caller has already checked the cache, so the Add never meets an existing
		/// key.
		/// </summary>
		private static bool AddData(int idParm) {
			string whereValue1 = Convert.ToString(idParm);
			SqliteDataReader sqReader;
			sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { whereValue1 });
			if (!sqReader.Read()) {
				return false;
			}
			s_sociaty_jingwutang_info_data data = gen_item(sqReader);
			dataMap.Add(data.id, data);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}
		/// <summary>
		/// Example: on the first call for id 7 the cache misses, AddData queries id = "7" and
		/// caches the row. A second call for 7 returns that same object with no query. An id with
		/// no row is logged and returns null, so callers must check for null.
		/// </summary>
		public static s_sociaty_jingwutang_info_data GetDataById(int id) {
			if (!dataMap.ContainsKey(id)) {
				if (!AddData(id)) {
					Debuger.Log("this id cant be found: " + id);
					return null;
				}
			}
			return dataMap[id];
		}
		/// <summary>
		/// Collects every row the reader returns and caches those whose id is not yet in dataMap.
		/// For an id already cached, the list gets the newly built object while dataMap keeps the
		/// older one. Close runs only after the loop, so the reader is fully consumed first.
		/// </summary>
		private static List<s_sociaty_jingwutang_info_data> readData(SqliteDataReader reader) {
			List<s_sociaty_jingwutang_info_data> list = new List<s_sociaty_jingwutang_info_data>();
			while (reader.Read()) {
				s_sociaty_jingwutang_info_data data = gen_item(reader);
				if (!dataMap.ContainsKey(data.id)) {
					dataMap.Add(data.id, data);
				}
				list.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return list;
		}
		public static List<s_sociaty_jingwutang_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);
			List<s_sociaty_jingwutang_info_data> lst = readData(sqReader);
			return lst;
		}

		public static List<s_sociaty_jingwutang_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);
			List<s_sociaty_jingwutang_info_data> lst = readData(sqReader);
			return lst;
		}

		public static List<s_sociaty_jingwutang_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);
			List<s_sociaty_jingwutang_info_data> lst = readData(sqReader);
			return lst;
		}

		public static List<s_sociaty_jingwutang_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
			List<s_sociaty_jingwutang_info_data> lst = readData(sqReader);
			return lst;
		}

		/// <summary>
		/// The cache is cleared first because Dictionary.Add throws on a key it already holds.
		/// Without the clear, ids cached earlier by GetDataById or GetDataByQuery would make the
		/// reload fail.
		/// </summary>
		public static void LoadAllData() {
			UnLoadAllData();
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while (sqReader.Read()) {
				s_sociaty_jingwutang_info_data data = gen_item(sqReader);
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

		/// <summary>
		/// Each column is looked up by name with GetOrdinal, so the table's column order does not
		/// matter, but every named column must exist. openskill_max and skillopen are read as
		/// strings and the rest as 32-bit integers.
		/// </summary>
		static s_sociaty_jingwutang_info_data gen_item(SqliteDataReader dataReader) {
			int m_id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			string m_openskill_max = dataReader.GetString(dataReader.GetOrdinal("openskill_max"));
			int m_skillmax = dataReader.GetInt32(dataReader.GetOrdinal("skillmax"));
			int m_upgrade_cost = dataReader.GetInt32(dataReader.GetOrdinal("upgrade_cost"));
			int m_limit_level = dataReader.GetInt32(dataReader.GetOrdinal("limit_level"));
			int m_maintain_cost = dataReader.GetInt32(dataReader.GetOrdinal("maintain_cost"));
			string m_skillopen = dataReader.GetString(dataReader.GetOrdinal("skillopen"));
			s_sociaty_jingwutang_info_data data = new s_sociaty_jingwutang_info_data(m_id, m_openskill_max, m_skillmax, m_upgrade_cost, m_limit_level, m_maintain_cost, m_skillopen);
			return data;
		}

		public static void UnLoadAllData() {
			dataMap.Clear();
		}

	}
}
