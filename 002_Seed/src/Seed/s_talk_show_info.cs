/*
 * Loads rows of the s_task_show_info table, each an id with image and color strings, into a static
 * id-keyed cache. A miss in GetDataById triggers a single-row SelectWhere through
 * App.game.dataBaseMgr.staticDBA. The GetDataByQuery overloads pass caller-built conditions,
 * ordering and paging through to the same accessor, and LoadAllData rebuilds the cache from a full
 * table read. gen_item is the one place where a reader row becomes a record, and the accessor is
 * closed after each read loop finishes.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed {
	class s_talk_show_info {
		const string tableName = "s_talk_show_info";

		/// <summary>
		/// Public static map, so every caller sees the same record objects; GetDataById hands out
		/// the cached instance, not a copy.
		/// </summary>
		public static Dictionary<int, s_talk_show_info_data> dataMap = new Dictionary<int, s_talk_show_info_data>();

		public static int GetDataCount() {
			int count =App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}

		public static int GetDataCount(string[] col, string[] op, string[] value) {
			// Forwards the three condition arrays unchanged; the count comes from the database,
			// not from dataMap.
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return count;
		}

		private static bool AddData(int idParm) {
			string queryId = Convert.ToString(idParm);

			SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
				new string[] {"*"},
				new string[] {"id"},
				new string[] {"="}, new string[] {queryId});

			// Only the first row is read; when there is no row the method reports false and caches
			// nothing.
			if (dataReader.Read()) {
				s_talk_show_info_data dataItem = gen_item(dataReader);
				s_talk_show_info.dataMap.Add(dataItem.id, dataItem);
			} else {
				return false;
			}

			App.game.dataBaseMgr.staticDBA.Close();

			return true;
		}

		/// <summary>
		/// Returns null for ids absent from the table after logging them. The miss is not cached,
		/// so each later call for that id queries the database again.
		/// </summary>
		public static s_talk_show_info_data GetDataById(int id) {
			if (!dataMap.ContainsKey(id)) {
				if (!AddData(id)) {
					Debuger.Log("this id cant be found: " + id);
					return default(s_talk_show_info_data);
				}
			} 
			
			return dataMap[id];
		}

		/// <summary>
		/// Shared by all GetDataByQuery overloads; only ids not yet cached are inserted, so query
		/// results never overwrite existing entries.
		/// </summary>
		private static List<s_talk_show_info_data> readData(SqliteDataReader reader) {
			List<s_talk_show_info_data> item_list = new List<s_talk_show_info_data>();
			while (reader.Read()) {
				s_talk_show_info_data item = gen_item(reader);
				if (!dataMap.ContainsKey(item.id)) {
					dataMap.Add(item.id, item);
				}
				item_list.Add(item);
			}

			App.game.dataBaseMgr.staticDBA.Close();

			return item_list;
		}

		public static List<s_talk_show_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
				new string[] { "*" }, 
				col,
				op,
				value);
			
			List<s_talk_show_info_data> item_list = readData(reader);

			return item_list;
		}

		/// <summary>
		/// Same as the filter-only overload plus orderItem and orderOp, which are handed to
		/// SelectWhere as given.
		/// </summary>
		public static List<s_talk_show_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
				new string[] { "*" }, 
				col,
				op,
				value,
				orderItem,
				orderOp);
			
			List<s_talk_show_info_data> item_list = readData(reader);
			
			return item_list;
		}

		/// <summary>
		/// start and count are passed through to SelectWhere as given.
		/// </summary>
		public static List<s_talk_show_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
				new string[] { "*" }, 
				col,
				op,
				value,
				start,
				count);
			
			List<s_talk_show_info_data> item_list = readData(reader);

			return item_list;
		}

		public static List<s_talk_show_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
				new string[] { "*" }, 
				col,
				op,
				value,
				orderItem,
				orderOp,
				start,
				count);
			
			List<s_talk_show_info_data> item_list = readData(reader);
			
			return item_list;
		}

		/// <summary>
		/// Replaces the cache wholesale; without the clear, Dictionary.Add would throw on any id
		/// already loaded.
		/// </summary>
		public static void LoadAllData() {
			UnLoadAllData();

			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

			while (reader.Read()) {
				s_talk_show_info_data item = gen_item(reader);
				dataMap.Add(item.id, item);
			}
			
			App.game.dataBaseMgr.staticDBA.Close();
		}

		static s_talk_show_info_data gen_item(SqliteDataReader dataReader) {
			int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			// image and color are read as raw strings and stored unparsed.
			string image = dataReader.GetString(dataReader.GetOrdinal("image"));
			string color = dataReader.GetString(dataReader.GetOrdinal("color"));
			return new s_talk_show_info_data(id, image, color);
		}

		public static void UnLoadAllData() {
			dataMap.Clear();
		}
		
		public class s_talk_show_info_data {
			public readonly int id;
			public readonly string image;
			public readonly string color;

			public s_talk_show_info_data(int id, string image, string color) {
				this.id = id;
				this.image = image;
				this.color = color;
			}
		}
	}
}
