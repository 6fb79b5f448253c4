/*
 * Caches rows of the s_talk_legend_info table in a static dictionary keyed by id, each row an
 * immutable record of id and multi_language. GetDataById fills the cache one row at a time on
 * demand. The GetDataByQuery overloads forward their filter, order and paging arrays to
 * SelectWhere and add any rows not yet cached, and LoadAllData swaps the whole cache for the full
 * table. All reads go through the shared App.game.dataBaseMgr.staticDBA accessor and convert rows
 * with gen_item, while GetDataCount asks the database directly and ignores the cache.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed {
	class s_talk_legend_info {
		const string tableName = "s_talk_legend_info";

		/// <summary>
		/// Shared cache; within this class, lookups and queries only add entries, and only
		/// UnLoadAllData removes them.
		/// </summary>
		public static Dictionary<int, s_talk_legend_info_data> dataMap = new Dictionary<int, s_talk_legend_info_data>();

		public static int GetDataCount() {
			// Counts rows in the table, not in dataMap, so the two numbers differ while the cache
			// is only partly filled.
			int count =App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}

		public static int GetDataCount(string[] col, string[] op, string[] value) {
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return count;
		}

		/// <summary>
		/// Queries one id and caches the first matching row; returns false when the query yields no
		/// row.
		/// </summary>
		private static bool AddData(int idParm) {
			string queryId = Convert.ToString(idParm);

			// Same parallel-array form the query overloads accept: id 42 becomes columns {"id"},
			// operators {"="}, values {"42"}.
			SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
				new string[] {"*"},
				new string[] {"id"},
				new string[] {"="}, new string[] {queryId});

			if (dataReader.Read()) {
				s_talk_legend_info_data dataItem = gen_item(dataReader);
				s_talk_legend_info.dataMap.Add(dataItem.id, dataItem);
			} else {
				return false;
			}

			App.game.dataBaseMgr.staticDBA.Close();

			return true;
		}

		/// <summary>
		/// Loads the record on first request; an unknown id is logged and returns null, the default
		/// for this class type, so callers must check the result.
		/// </summary>
		public static s_talk_legend_info_data GetDataById(int id) {
			if (!dataMap.ContainsKey(id)) {
				if (!AddData(id)) {
					Debuger.Log("this id cant be found: " + id);
					return default(s_talk_legend_info_data);
				}
			} 
			
			return dataMap[id];
		}

		/// <summary>
		/// When a row's id is already cached, the list gets a freshly built object while dataMap
		/// keeps its earlier instance.
		/// </summary>
		private static List<s_talk_legend_info_data> readData(SqliteDataReader reader) {
			List<s_talk_legend_info_data> item_list = new List<s_talk_legend_info_data>();
			while (reader.Read()) {
				s_talk_legend_info_data item = gen_item(reader);
				if (!dataMap.ContainsKey(item.id)) {
					dataMap.Add(item.id, item);
				}
				item_list.Add(item);
			}

			App.game.dataBaseMgr.staticDBA.Close();

			return item_list;
		}

		public static List<s_talk_legend_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
				new string[] { "*" }, 
				col,
				op,
				value);
			
			List<s_talk_legend_info_data> item_list = readData(reader);

			return item_list;
		}

		public static List<s_talk_legend_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
				new string[] { "*" }, 
				col,
				op,
				value,
				orderItem,
				orderOp);
			
			List<s_talk_legend_info_data> item_list = readData(reader);
			
			return item_list;
		}

		public static List<s_talk_legend_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
				new string[] { "*" }, 
				col,
				op,
				value,
				start,
				count);
			
			List<s_talk_legend_info_data> item_list = readData(reader);

			return item_list;
		}

		public static List<s_talk_legend_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
				new string[] { "*" }, 
				col,
				op,
				value,
				orderItem,
				orderOp,
				start,
				count);
			
			List<s_talk_legend_info_data> item_list = readData(reader);
			
			return item_list;
		}

		/// <summary>
		/// Clearing first matters: Dictionary.Add throws ArgumentException on an existing key, so
		/// ids cached by earlier lookups would break the reload.
		/// </summary>
		public static void LoadAllData() {
			UnLoadAllData();

			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

			while (reader.Read()) {
				s_talk_legend_info_data item = gen_item(reader);
				dataMap.Add(item.id, item);
			}
			
			App.game.dataBaseMgr.staticDBA.Close();
		}

		/// <summary>
		/// Columns are found by name through GetOrdinal, so column order does not matter, but a
		/// renamed column makes the read fail.
		/// </summary>
		static s_talk_legend_info_data gen_item(SqliteDataReader dataReader) {
			int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int multi_language = dataReader.GetInt32(dataReader.GetOrdinal("multi_language"));
			return new s_talk_legend_info_data(id, multi_language);
		}

		public static void UnLoadAllData() {
			dataMap.Clear();
		}
		
		public class s_talk_legend_info_data {
			public readonly int id;
			public readonly int multi_language;

			public s_talk_legend_info_data(int id, int multi_language) {
				this.id = id;
				this.multi_language = multi_language;
			}
		}
	}
}
