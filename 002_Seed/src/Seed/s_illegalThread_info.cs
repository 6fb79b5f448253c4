/*
 * Keeps rows of the s_illegalThread_info table, each an id with a keyword, in a static dictionary
 * keyed by id. GetDataById loads a missing row on demand. GetDataByQuery runs a filtered select
 * and adds any rows not yet cached. LoadAllData empties the cache and fills it with the whole
 * table. Each loader turns reader rows into objects through gen_item and then closes the shared
 * staticDBA connection, so every row is read before Close. UnLoadAllData empties the cache, and
 * later lookups fill it again from the database.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
	class s_illegalThread_info
	{			
		private const string tableName = "s_illegalThread_info";

		public class s_illegalThread_info_data
		{
			public readonly int id;
			public readonly string keyword;

			public s_illegalThread_info_data(int id, string keyword)
			{
				this.id = id;
				this.keyword = keyword;
			}
		}

		/// <summary>
		/// Shared cache of loaded rows by id. It is public and static, so every loader in this
		/// class and any outside code reads and writes the same instance.
		/// </summary>
		public static Dictionary<int, s_illegalThread_info_data> dataMap = new Dictionary<int, s_illegalThread_info_data>();
		
		public static int GetDataCount()
		{
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}
		
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return count;
		}

		//if you have id
		private static bool AddData(int idParm)
		{
			// Only GetDataById calls this, and only after a cache miss, so the Add below cannot
			// meet an existing key. An id of 7 becomes the filter id = "7". With no matching row
			// it returns false.
			string id = Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, new[] {
			"id"}, new[] {"="}, new[] {id});
			if (reader.Read() == false) {
				return false;
			}

			s_illegalThread_info_data itemParm = gen_item(reader);
			
			dataMap.Add(itemParm.id, itemParm);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}
		
		public static s_illegalThread_info_data GetDataById(int id)
		{
			// On a miss the row is fetched once and kept, so a second call for the same id returns
			// the cached object. If neither the cache nor the table has the id, it logs and
			// returns null, so callers must check for null.
			if (!dataMap.ContainsKey(id) && !AddData(id)) {
				Debuger.Log("this id cant be found: " + id);
				return null;
			}
			return dataMap[id];
		}
		
		/// <summary>
		/// Returns every row the reader yields. A row whose id is already cached still appears in
		/// the list as a new object, but the cached object stays in place.
		/// </summary>
		private static List<s_illegalThread_info_data> readData(SqliteDataReader reader)
		{
			List<s_illegalThread_info_data> resultList = new List<s_illegalThread_info_data>();
			while (reader.Read()) {
				s_illegalThread_info_data itemParm = gen_item(reader);
				
				if(!dataMap.ContainsKey(itemParm.id))
				{
					dataMap.Add(itemParm.id, itemParm);
				}
				
				resultList.Add(itemParm);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return resultList;
		}

		public static List<s_illegalThread_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, col, op, value);
			List<s_illegalThread_info_data> resultList = readData(reader);
			return resultList;

		}
		
		public static List<s_illegalThread_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, col, op, value, orderItem, orderOp);
			List<s_illegalThread_info_data> resultList = readData(reader);
			return resultList;

		}
		
		public static List<s_illegalThread_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, col, op, value, start, count);
			List<s_illegalThread_info_data> resultList = readData(reader);
			return resultList;
			
		}
		
		public static List<s_illegalThread_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_illegalThread_info_data> resultList = readData(reader);
			return resultList;
			
		}

		/// <summary>
		/// Clearing first keeps the Add calls below from meeting ids left by earlier loads. A table
		/// holding two rows with one id would still make Dictionary.Add throw.
		/// </summary>
		public static void LoadAllData()
		{
			UnLoadAllData();
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			//gen temp list
			while (reader.Read()) {
				s_illegalThread_info_data itemParm = gen_item(reader);

				dataMap.Add(itemParm.id, itemParm);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

		private static s_illegalThread_info_data gen_item(SqliteDataReader dataReader)
		{
			//(int id, string keyword)	
			int idParm = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			string keywordParm = dataReader.GetString(dataReader.GetOrdinal("keyword"));
			
			s_illegalThread_info_data itemParm = new s_illegalThread_info_data(idParm, keywordParm);

			return itemParm;
		}

		public static void UnLoadAllData()
		{
			dataMap.Clear();
		}
	}
}
