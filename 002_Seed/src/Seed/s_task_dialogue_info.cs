/*
 * Serves records from the s_task_dialogue_info table, each pairing an id with an npcIcon string
 * and a dialogueId integer, and caches them by id in a static dictionary. Data moves from the
 * shared staticDBA accessor through a SqliteDataReader into gen_item and then into dataMap. That
 * happens one row at a time through GetDataById, in caller-filtered batches through
 * GetDataByQuery, or all at once through LoadAllData. The cache persists across calls until
 * UnLoadAllData or LoadAllData clears it.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed {
	class s_task_dialogue_info {
		const string tableName = "s_task_dialogue_info";

		/// <summary>
		/// Keyed by the table's id column; values are the readonly records built by gen_item.
		/// </summary>
		public static Dictionary<int, s_task_dialogue_info_data> dataMap = new Dictionary<int, s_task_dialogue_info_data>();

		public static int GetDataCount() {
			int count =App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}

		public static int GetDataCount(string[] col, string[] op, string[] value) {
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return count;
		}

		/// <summary>
		/// Convert.ToString turns the id into the string form the value array expects, e.g. 7
		/// becomes "7".
		/// </summary>
		private static bool AddData(int idParm) {
			string queryId = Convert.ToString(idParm);

			SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
				new string[] {"*"},
				new string[] {"id"},
				new string[] {"="}, new string[] {queryId});

			// Reads at most one row even if several rows share the id.
			if (dataReader.Read()) {
				s_task_dialogue_info_data dataItem = gen_item(dataReader);
				s_task_dialogue_info.dataMap.Add(dataItem.id, dataItem);
			} else {
				return false;
			}

			// Closing comes after gen_item because the record must be built from the reader before
			// the shared accessor is closed.
			App.game.dataBaseMgr.staticDBA.Close();

			return true;
		}

		/// <summary>
		/// A cache hit returns with no database work; a miss costs one query, and an id missing
		/// from the table gives null.
		/// </summary>
		public static s_task_dialogue_info_data GetDataById(int id) {
			if (!dataMap.ContainsKey(id)) {
				if (!AddData(id)) {
					Debuger.Log("this id cant be found: " + id);
					return default(s_task_dialogue_info_data);
				}
			} 
			
			return dataMap[id];
		}

		/// <summary>
		/// Consumes every row before closing the shared accessor; an empty result yields an empty
		/// list, not null.
		/// </summary>
		private static List<s_task_dialogue_info_data> readData(SqliteDataReader reader) {
			List<s_task_dialogue_info_data> item_list = new List<s_task_dialogue_info_data>();
			while (reader.Read()) {
				s_task_dialogue_info_data item = gen_item(reader);
				if (!dataMap.ContainsKey(item.id)) {
					dataMap.Add(item.id, item);
				}
				item_list.Add(item);
			}

			App.game.dataBaseMgr.staticDBA.Close();

			return item_list;
		}

		/// <summary>
		/// Results include rows that are already cached, so callers get the full match set whatever
		/// the cache holds.
		/// </summary>
		public static List<s_task_dialogue_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
				new string[] { "*" }, 
				col,
				op,
				value);
			
			List<s_task_dialogue_info_data> item_list = readData(reader);

			return item_list;
		}

		public static List<s_task_dialogue_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
				new string[] { "*" }, 
				col,
				op,
				value,
				orderItem,
				orderOp);
			
			List<s_task_dialogue_info_data> item_list = readData(reader);
			
			return item_list;
		}

		public static List<s_task_dialogue_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
				new string[] { "*" }, 
				col,
				op,
				value,
				start,
				count);
			
			List<s_task_dialogue_info_data> item_list = readData(reader);

			return item_list;
		}

		/// <summary>
		/// Combines ordering and paging in one SelectWhere call.
		/// </summary>
		public static List<s_task_dialogue_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
				new string[] { "*" }, 
				col,
				op,
				value,
				orderItem,
				orderOp,
				start,
				count);
			
			List<s_task_dialogue_info_data> item_list = readData(reader);
			
			return item_list;
		}

		/// <summary>
		/// Calls UnLoadAllData first so that a second load does not hit duplicate keys in
		/// Dictionary.Add.
		/// </summary>
		public static void LoadAllData() {
			UnLoadAllData();

			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

			while (reader.Read()) {
				s_task_dialogue_info_data item = gen_item(reader);
				dataMap.Add(item.id, item);
			}
			
			App.game.dataBaseMgr.staticDBA.Close();
		}

		static s_task_dialogue_info_data gen_item(SqliteDataReader dataReader) {
			// The two ints and one string must match the column types; each getter reads by the
			// ordinal found from the column name.
			int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			string npcIcon = dataReader.GetString(dataReader.GetOrdinal("npcIcon"));
			int dialogueId = dataReader.GetInt32(dataReader.GetOrdinal("dialogueId"));
			return new s_task_dialogue_info_data(id, npcIcon, dialogueId);
		}

		public static void UnLoadAllData() {
			dataMap.Clear();
		}
		
		/// <summary>
		/// Plain readonly record; changing a column means updating gen_item, the fields and the
		/// constructor together.
		/// </summary>
		public class s_task_dialogue_info_data {
			public readonly int id;
			public readonly string npcIcon;
			public readonly int dialogueId;

			public s_task_dialogue_info_data(int id, string npcIcon, int dialogueId) {
				this.id = id;
				this.npcIcon = npcIcon;
				this.dialogueId = dialogueId;
			}
		}
	}
}
