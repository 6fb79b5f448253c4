/*
 * Maps rows of the s_sociaty_market_info table to immutable s_sociaty_market_info_data records and
 * keeps them in a static, id-keyed cache shared by all callers. GetDataById fills the cache lazily
 * with one row per missing id. The GetDataByQuery overloads forward filter, ordering and range
 * arguments to SelectWhere and cache the new rows they read. LoadAllData replaces the cache with
 * the whole table. Each read finishes by calling Close on staticDBA after its rows are built.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Mono.Data.Sqlite;

namespace Seed {
	class s_sociaty_market_info {
		private const string tableName = "s_sociaty_market_info";
		public s_sociaty_market_info() {
		}

		/// <summary>
		/// One market row. goods_max, costType, costId, costNum and opengoods are kept as the raw
		/// strings stored in the table. upgrade_cost, limit_level and maintain_cost are integers.
		/// </summary>
		public class s_sociaty_market_info_data {
			public readonly int id;
			public readonly string goods_max;
			public readonly string costType;
			public readonly string costId;
			public readonly string costNum;
			public readonly int upgrade_cost;
			public readonly int limit_level;
			public readonly int maintain_cost;
			public readonly string opengoods;
			public s_sociaty_market_info_data(int id, string goods_max, string costType, string costId, string costNum, int upgrade_cost, int limit_level, int maintain_cost, string opengoods) {
				this.id = id;
				this.goods_max = goods_max;
				this.costType = costType;
				this.costId = costId;
				this.costNum = costNum;
				this.upgrade_cost = upgrade_cost;
				this.limit_level = limit_level;
				this.maintain_cost = maintain_cost;
				this.opengoods = opengoods;
			}
		}
		public static Dictionary<int, s_sociaty_market_info_data> dataMap = new Dictionary<int, s_sociaty_market_info_data>();

		public static int GetDataCount() {
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}

		public static int GetDataCount(string[] col, string[] op, string[] value) {
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return count;
		}

		/// <summary>
		/// Selects the single row whose id equals idParm and caches it. Returns false when the
		/// reader yields no row, which GetDataById turns into a logged null. Because the caller
		/// checks the cache first, Add is only reached for an id not yet stored.
		/// </summary>
		private static bool AddData(int idParm) {
			string whereValue1 = Convert.ToString(idParm);
			SqliteDataReader sqReader;
			sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { whereValue1 });
			if (!sqReader.Read()) {
				return false;
			}
			s_sociaty_market_info_data data = gen_item(sqReader);
			dataMap.Add(data.id, data);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}
		/// <summary>
		/// A hit returns the cached record without touching the database. A miss costs one query,
		/// and after it succeeds, later calls for the same id are served from dataMap.
		/// </summary>
		public static s_sociaty_market_info_data GetDataById(int id) {
			if (!dataMap.ContainsKey(id)) {
				if (!AddData(id)) {
					Debuger.Log("this id cant be found: " + id);
					return null;
				}
			}
			return dataMap[id];
		}
		/// <summary>
		/// The ContainsKey check keeps rows cached earlier and prevents Add from throwing on a
		/// repeated id. The returned list still holds a freshly built object for every row read,
		/// which may be a different instance from the one in dataMap.
		/// </summary>
		private static List<s_sociaty_market_info_data> readData(SqliteDataReader reader) {
			List<s_sociaty_market_info_data> list = new List<s_sociaty_market_info_data>();
			while (reader.Read()) {
				s_sociaty_market_info_data data = gen_item(reader);
				if (!dataMap.ContainsKey(data.id)) {
					dataMap.Add(data.id, data);
				}
				list.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return list;
		}
		public static List<s_sociaty_market_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);
			List<s_sociaty_market_info_data> lst = readData(sqReader);
			return lst;
		}

		public static List<s_sociaty_market_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);
			List<s_sociaty_market_info_data> lst = readData(sqReader);
			return lst;
		}

		/// <summary>
		/// start and count are forwarded to SelectWhere unchanged after the filter arrays. The rows
		/// returned are cached and listed the same way as in the other overloads.
		/// </summary>
		public static List<s_sociaty_market_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);
			List<s_sociaty_market_info_data> lst = readData(sqReader);
			return lst;
		}

		public static List<s_sociaty_market_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
			List<s_sociaty_market_info_data> lst = readData(sqReader);
			return lst;
		}

		/// <summary>
		/// Clears first so that Add cannot hit an id already cached by an earlier lookup. Close is
		/// called only after the while loop has read every row.
		/// </summary>
		public static void LoadAllData() {
			UnLoadAllData();
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while (sqReader.Read()) {
				s_sociaty_market_info_data data = gen_item(sqReader);
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

		/// <summary>
		/// Columns are fetched by name through GetOrdinal, so a renamed or missing column makes the
		/// lookup fail. Four of the nine values are read as strings and passed through unchanged.
		/// </summary>
		static s_sociaty_market_info_data gen_item(SqliteDataReader dataReader) {
			int m_id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			string m_goods_max = dataReader.GetString(dataReader.GetOrdinal("goods_max"));
			string m_costType = dataReader.GetString(dataReader.GetOrdinal("costType"));
			string m_costId = dataReader.GetString(dataReader.GetOrdinal("costId"));
			string m_costNum = dataReader.GetString(dataReader.GetOrdinal("costNum"));
			int m_upgrade_cost = dataReader.GetInt32(dataReader.GetOrdinal("upgrade_cost"));
			int m_limit_level = dataReader.GetInt32(dataReader.GetOrdinal("limit_level"));
			int m_maintain_cost = dataReader.GetInt32(dataReader.GetOrdinal("maintain_cost"));
			string m_opengoods = dataReader.GetString(dataReader.GetOrdinal("opengoods"));
			s_sociaty_market_info_data data = new s_sociaty_market_info_data(m_id, m_goods_max, m_costType, m_costId, m_costNum, m_upgrade_cost, m_limit_level, m_maintain_cost, m_opengoods);
			return data;
		}

		public static void UnLoadAllData() {
			dataMap.Clear();
		}

	}
}
