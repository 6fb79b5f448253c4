/*
 * Gives access to the s_task_info table, whose wide rows of 31 columns become readonly
 * s_task_info_data objects cached in a static id-keyed dictionary. GetDataById loads single rows
 * on demand, and the GetDataByQuery overloads forward conditions, ordering and paging to
 * SelectWhere. LoadAllData rebuilds the cache from the whole table, and all of this goes through
 * the shared App.game.dataBaseMgr.staticDBA accessor. gen_item is the only mapping from reader
 * columns to the record. It keeps many columns, such as conditions, dialogue ids, next task ids
 * and reward items, as raw strings that this class never parses.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed {
	class s_task_info {
		const string tableName = "s_task_info";

		/// <summary>
		/// Holds every record loaded so far; GetDataCount does not consult it.
		/// </summary>
		public static Dictionary<int, s_task_info_data> dataMap = new Dictionary<int, s_task_info_data>();

		public static int GetDataCount() {
			int count =App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}

		/// <summary>
		/// Counts matching rows in the database using the same col/op/value arrays the queries
		/// take.
		/// </summary>
		public static int GetDataCount(string[] col, string[] op, string[] value) {
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return count;
		}

		/// <summary>
		/// The id travels as a string inside the value array, e.g. 1001 becomes "1001", matched
		/// with the "=" operator on column id.
		/// </summary>
		private static bool AddData(int idParm) {
			string queryId = Convert.ToString(idParm);

			SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
				new string[] {"*"},
				new string[] {"id"},
				new string[] {"="}, new string[] {queryId});

			// If the id is absent, false is returned before anything is added to dataMap.
			if (dataReader.Read()) {
				s_task_info_data dataItem = gen_item(dataReader);
				s_task_info.dataMap.Add(dataItem.id, dataItem);
			} else {
				return false;
			}

			App.game.dataBaseMgr.staticDBA.Close();

			return true;
		}

		/// <summary>
		/// Returns the cached instance when present, otherwise runs one query, and on failure
		/// writes a log line and returns null. Misses are not remembered, so repeated lookups of an
		/// absent id hit the database each time.
		/// </summary>
		public static s_task_info_data GetDataById(int id) {
			if (!dataMap.ContainsKey(id)) {
				if (!AddData(id)) {
					Debuger.Log("this id cant be found: " + id);
					return default(s_task_info_data);
				}
			} 
			
			return dataMap[id];
		}

		/// <summary>
		/// Items whose id is already cached are still added to the list as new objects, while
		/// dataMap keeps the first instance it stored.
		/// </summary>
		private static List<s_task_info_data> readData(SqliteDataReader reader) {
			List<s_task_info_data> item_list = new List<s_task_info_data>();
			while (reader.Read()) {
				s_task_info_data item = gen_item(reader);
				if (!dataMap.ContainsKey(item.id)) {
					dataMap.Add(item.id, item);
				}
				item_list.Add(item);
			}

			App.game.dataBaseMgr.staticDBA.Close();

			return item_list;
		}

		/// <summary>
		/// Each call runs a fresh query; the cache only receives rows and is never used to answer
		/// the query.
		/// </summary>
		public static List<s_task_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
				new string[] { "*" }, 
				col,
				op,
				value);
			
			List<s_task_info_data> item_list = readData(reader);

			return item_list;
		}

		/// <summary>
		/// orderItem and orderOp are passed to SelectWhere alongside the conditions.
		/// </summary>
		public static List<s_task_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
				new string[] { "*" }, 
				col,
				op,
				value,
				orderItem,
				orderOp);
			
			List<s_task_info_data> item_list = readData(reader);
			
			return item_list;
		}

		/// <summary>
		/// start and count are forwarded as given to the paging overload of SelectWhere.
		/// </summary>
		public static List<s_task_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
				new string[] { "*" }, 
				col,
				op,
				value,
				start,
				count);
			
			List<s_task_info_data> item_list = readData(reader);

			return item_list;
		}

		public static List<s_task_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
				new string[] { "*" }, 
				col,
				op,
				value,
				orderItem,
				orderOp,
				start,
				count);
			
			List<s_task_info_data> item_list = readData(reader);
			
			return item_list;
		}

		/// <summary>
		/// Full reload: clearing first is required because Dictionary.Add throws ArgumentException
		/// for a key already present.
		/// </summary>
		public static void LoadAllData() {
			UnLoadAllData();

			// ReadFullTable takes no conditions, and gen_item builds an object from every row.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

			while (reader.Read()) {
				s_task_info_data item = gen_item(reader);
				dataMap.Add(item.id, item);
			}
			
			App.game.dataBaseMgr.staticDBA.Close();
		}

		/// <summary>
		/// Reads 31 columns by name and passes them to the constructor by position, so the argument
		/// order here must match the constructor's parameter order. Many neighbouring parameters
		/// share a type, so a swap would compile and silently mix values.
		/// </summary>
		static s_task_info_data gen_item(SqliteDataReader dataReader) {
			int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			// name, describe1 and describe2 are read as integers, not text.
			int name = dataReader.GetInt32(dataReader.GetOrdinal("name"));
			int type = dataReader.GetInt32(dataReader.GetOrdinal("type"));
			string icon = dataReader.GetString(dataReader.GetOrdinal("icon"));
			int difficulty = dataReader.GetInt32(dataReader.GetOrdinal("difficulty"));
			int describe1 = dataReader.GetInt32(dataReader.GetOrdinal("describe1"));
			int describe2 = dataReader.GetInt32(dataReader.GetOrdinal("describe2"));
			int atuoAccept = dataReader.GetInt32(dataReader.GetOrdinal("atuoAccept"));
			// openCondition and the later condition, dialogue, next-task and reward-item columns
			// are strings kept verbatim, apart from the int startNpcId and endNpcId; splitting or
			// converting them is left to callers.
			string openCondition = dataReader.GetString(dataReader.GetOrdinal("openCondition"));
			int startNpcId = dataReader.GetInt32(dataReader.GetOrdinal("startNpcId"));
			string startDialogueId = dataReader.GetString(dataReader.GetOrdinal("startDialogueId"));
			string pendingDialogueId = dataReader.GetString(dataReader.GetOrdinal("pendingDialogueId"));
			string pendingDialogueConditions1 = dataReader.GetString(dataReader.GetOrdinal("pendingDialogueConditions1"));
			string pendingDialogueId1 = dataReader.GetString(dataReader.GetOrdinal("pendingDialogueId1"));
			string pendingDialogueConditions2 = dataReader.GetString(dataReader.GetOrdinal("pendingDialogueConditions2"));
			string pendingDialogueId2 = dataReader.GetString(dataReader.GetOrdinal("pendingDialogueId2"));
			string pendingDialogueConditions3 = dataReader.GetString(dataReader.GetOrdinal("pendingDialogueConditions3"));
			string pendingDialogueId3 = dataReader.GetString(dataReader.GetOrdinal("pendingDialogueId3"));
			int endNpcId = dataReader.GetInt32(dataReader.GetOrdinal("endNpcId"));
			string endDialogueId = dataReader.GetString(dataReader.GetOrdinal("endDialogueId"));
			string nextTaskId = dataReader.GetString(dataReader.GetOrdinal("nextTaskId"));
			string completeConditions = dataReader.GetString(dataReader.GetOrdinal("completeConditions"));
			string acceptReward = dataReader.GetString(dataReader.GetOrdinal("acceptReward"));
			string droppacketid = dataReader.GetString(dataReader.GetOrdinal("droppacketid"));
			// The four reward amounts are plain integers, each from its own column.
			int rewardExp = dataReader.GetInt32(dataReader.GetOrdinal("rewardExp"));
			int rewardGold = dataReader.GetInt32(dataReader.GetOrdinal("rewardGold"));
			int rewardEssence = dataReader.GetInt32(dataReader.GetOrdinal("rewardEssence"));
			int rewardBuleDiamond = dataReader.GetInt32(dataReader.GetOrdinal("rewardBuleDiamond"));
			string rewardItem = dataReader.GetString(dataReader.GetOrdinal("rewardItem"));
			string illustration = dataReader.GetString(dataReader.GetOrdinal("illustration"));
			int targetMap = dataReader.GetInt32(dataReader.GetOrdinal("targetMap"));
			return new s_task_info_data(id, name, type, icon, difficulty, describe1, describe2, atuoAccept, openCondition, startNpcId, startDialogueId, pendingDialogueId, pendingDialogueConditions1, pendingDialogueId1, pendingDialogueConditions2, pendingDialogueId2, pendingDialogueConditions3, pendingDialogueId3, endNpcId, endDialogueId, nextTaskId, completeConditions, acceptReward, droppacketid, rewardExp, rewardGold, rewardEssence, rewardBuleDiamond, rewardItem, illustration, targetMap);
		}

		public static void UnLoadAllData() {
			dataMap.Clear();
		}
		
		/// <summary>
		/// Immutable task record: every field is readonly and set once in the constructor, so
		/// callers can share cached instances without changing them through these fields.
		/// </summary>
		public class s_task_info_data {
			public readonly int id;
			public readonly int name;
			public readonly int type;
			public readonly string icon;
			public readonly int difficulty;
			public readonly int describe1;
			public readonly int describe2;
			public readonly int atuoAccept;
			public readonly string openCondition;
			public readonly int startNpcId;
			public readonly string startDialogueId;
			public readonly string pendingDialogueId;
			public readonly string pendingDialogueConditions1;
			public readonly string pendingDialogueId1;
			public readonly string pendingDialogueConditions2;
			public readonly string pendingDialogueId2;
			public readonly string pendingDialogueConditions3;
			public readonly string pendingDialogueId3;
			public readonly int endNpcId;
			public readonly string endDialogueId;
			public readonly string nextTaskId;
			public readonly string completeConditions;
			public readonly string acceptReward;
			public readonly string droppacketid;
			public readonly int rewardExp;
			public readonly int rewardGold;
			public readonly int rewardEssence;
			public readonly int rewardBuleDiamond;
			public readonly string rewardItem;
			public readonly string illustration;
			public readonly int targetMap;

			/// <summary>
			/// Copies each argument into the field of the same name; adding a column needs a new
			/// field, a new parameter here and a matching read in gen_item.
			/// </summary>
			public s_task_info_data(int id, int name, int type, string icon, int difficulty, int describe1, int describe2, int atuoAccept, string openCondition, int startNpcId, string startDialogueId, string pendingDialogueId, string pendingDialogueConditions1, string pendingDialogueId1, string pendingDialogueConditions2, string pendingDialogueId2, string pendingDialogueConditions3, string pendingDialogueId3, int endNpcId, string endDialogueId, string nextTaskId, string completeConditions, string acceptReward, string droppacketid, int rewardExp, int rewardGold, int rewardEssence, int rewardBuleDiamond, string rewardItem, string illustration, int targetMap) {
				this.id = id;
				this.name = name;
				this.type = type;
				this.icon = icon;
				this.difficulty = difficulty;
				this.describe1 = describe1;
				this.describe2 = describe2;
				this.atuoAccept = atuoAccept;
				this.openCondition = openCondition;
				this.startNpcId = startNpcId;
				this.startDialogueId = startDialogueId;
				this.pendingDialogueId = pendingDialogueId;
				this.pendingDialogueConditions1 = pendingDialogueConditions1;
				this.pendingDialogueId1 = pendingDialogueId1;
				this.pendingDialogueConditions2 = pendingDialogueConditions2;
				this.pendingDialogueId2 = pendingDialogueId2;
				this.pendingDialogueConditions3 = pendingDialogueConditions3;
				this.pendingDialogueId3 = pendingDialogueId3;
				this.endNpcId = endNpcId;
				this.endDialogueId = endDialogueId;
				this.nextTaskId = nextTaskId;
				this.completeConditions = completeConditions;
				this.acceptReward = acceptReward;
				this.droppacketid = droppacketid;
				this.rewardExp = rewardExp;
				this.rewardGold = rewardGold;
				this.rewardEssence = rewardEssence;
				this.rewardBuleDiamond = rewardBuleDiamond;
				this.rewardItem = rewardItem;
				this.illustration = illustration;
				this.targetMap = targetMap;
			}
		}
	}
}
