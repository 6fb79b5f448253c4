/*
 * Caches rows of the s_integral_info table, each holding six integers (id, type, level_min,
 * level_max, award, number), in a static dictionary keyed by id. GetDataById fills the cache one
 * row at a time on a miss. GetDataByQuery passes caller-built filters, ordering and paging to
 * SelectWhere and merges the results into the cache. LoadAllData replaces the cache with the full
 * table. Every path reads rows through gen_item and then closes staticDBA, and UnLoadAllData only
 * clears memory, never the table.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
	class s_integral_info
	{			
		private const string tableName = "s_integral_info";

		/// <summary>
		/// All six fields are ints, set once in the constructor in the same order gen_item reads
		/// them.
		/// </summary>
		public class s_integral_info_data
		{
			public readonly int id;
			public readonly int type;
			public readonly int level_min;
			public readonly int level_max;
			public readonly int award;
			public readonly int number;

			public s_integral_info_data(int id, int type, int level_min, int level_max, int award, int number)
			{
				this.id = id;
				this.type = type;
				this.level_min = level_min;
				this.level_max = level_max;
				this.award = award;
				this.number = number;
			}
		}

		/// <summary>
		/// Entries added here stay until UnLoadAllData or LoadAllData clears them, so a cached row
		/// does not pick up later changes to the table.
		/// </summary>
		public static Dictionary<int, s_integral_info_data> dataMap = new Dictionary<int, s_integral_info_data>();
		
		public static int GetDataCount()
		{
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}
		
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			// Uses the same filter arrays as GetDataByQuery, so it can size a result before
			// fetching it.
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return count;
		}

		//if you have id
		private static bool AddData(int idParm)
		{
			// The id is turned into text for the filter, e.g. 30 becomes "30". A missing row
			// returns false before the connection is closed; a found row is cached and then the
			// connection is closed.
			string id = Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, new[] {
			"id"}, new[] {"="}, new[] {id});
			if (reader.Read() == false) {
				return false;
			}

			s_integral_info_data itemParm = gen_item(reader);
			
			dataMap.Add(itemParm.id, itemParm);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}
		
		public static s_integral_info_data GetDataById(int id)
		{
			// A cached id returns straight away. An uncached one triggers one database read, and a
			// failed read logs the id and returns null.
			if (!dataMap.ContainsKey(id) && !AddData(id)) {
				Debuger.Log("this id cant be found: " + id);
				return null;
			}
			return dataMap[id];
		}
		
		private static List<s_integral_info_data> readData(SqliteDataReader reader)
		{
			// Collects rows in reader order. New ids are added to the cache, and ids already
			// cached keep their first object.
			List<s_integral_info_data> resultList = new List<s_integral_info_data>();
			while (reader.Read()) {
				s_integral_info_data itemParm = gen_item(reader);
				
				if(!dataMap.ContainsKey(itemParm.id))
				{
					dataMap.Add(itemParm.id, itemParm);
				}
				
				resultList.Add(itemParm);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return resultList;
		}

		public static List<s_integral_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, col, op, value);
			List<s_integral_info_data> resultList = readData(reader);
			return resultList;

		}
		
		public static List<s_integral_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, col, op, value, orderItem, orderOp);
			List<s_integral_info_data> resultList = readData(reader);
			return resultList;

		}
		
		public static List<s_integral_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			// start and count are passed to SelectWhere for paging. Rows fetched this way also
			// land in the cache through readData.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, col, op, value, start, count);
			List<s_integral_info_data> resultList = readData(reader);
			return resultList;
			
		}
		
		public static List<s_integral_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_integral_info_data> resultList = readData(reader);
			return resultList;
			
		}

		public static void LoadAllData()
		{
			// The cache is cleared before the full read, so rows from earlier partial loads are
			// dropped and every id is added fresh.
			UnLoadAllData();
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			//gen temp list
			while (reader.Read()) {
				s_integral_info_data itemParm = gen_item(reader);

				dataMap.Add(itemParm.id, itemParm);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

		/// <summary>
		/// Reads all six columns with GetInt32 by column name. A missing column or a non-integer
		/// value makes the read fail, so the table layout must match these names.
		/// </summary>
		private static s_integral_info_data gen_item(SqliteDataReader dataReader)
		{
			//(int id, int type, int level_min, int level_max, int award, int number)	
			int idParm = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int typeParm = dataReader.GetInt32(dataReader.GetOrdinal("type"));
			int level_minParm = dataReader.GetInt32(dataReader.GetOrdinal("level_min"));
			int level_maxParm = dataReader.GetInt32(dataReader.GetOrdinal("level_max"));
			int awardParm = dataReader.GetInt32(dataReader.GetOrdinal("award"));
			int numberParm = dataReader.GetInt32(dataReader.GetOrdinal("number"));
			
			s_integral_info_data itemParm = new s_integral_info_data(idParm, typeParm, level_minParm, level_maxParm, awardParm, numberParm);

			return itemParm;
		}

		public static void UnLoadAllData()
		{
			dataMap.Clear();
		}
	}
}
