/*
 * Reads the s_illustration_info table, where each row has an id, an integer text column, image and
 * ogg strings and an integer time, into a static cache keyed by id. Single rows are loaded lazily
 * by GetDataById, query results are merged into the cache without replacing earlier entries, and
 * LoadAllData rebuilds the cache from the full table. All reads go through the shared staticDBA,
 * which each loader closes once it has consumed its reader.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
	class s_illustration_info
	{			
		private const string tableName = "s_illustration_info";

		/// <summary>
		/// Row object whose fields are readonly, so a cached entry cannot change after gen_item
		/// builds it.
		/// </summary>
		public class s_illustration_info_data
		{
			public readonly int id;
			public readonly int text;
			public readonly string image;
			public readonly string ogg;
			public readonly int time;

			public s_illustration_info_data(int id, int text, string image, string ogg, int time)
			{
				this.id = id;
				this.text = text;
				this.image = image;
				this.ogg = ogg;
				this.time = time;
			}
		}

		public static Dictionary<int, s_illustration_info_data> dataMap = new Dictionary<int, s_illustration_info_data>();
		
		public static int GetDataCount()
		{
			// Counts rows in the database table, not in dataMap, so the result is the same whether
			// or not anything is cached.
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
			// Looks up a single row with the filter id = the given number. It returns false when
			// no row matches; otherwise it caches the row and closes the connection.
			string id = Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, new[] {
			"id"}, new[] {"="}, new[] {id});
			if (reader.Read() == false) {
				return false;
			}

			s_illustration_info_data itemParm = gen_item(reader);
			
			dataMap.Add(itemParm.id, itemParm);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}
		
		public static s_illustration_info_data GetDataById(int id)
		{
			// The && short-circuits, so AddData runs only when the id is not yet cached. A lookup
			// of 12 that finds nothing in the cache or the table logs and yields null.
			if (!dataMap.ContainsKey(id) && !AddData(id)) {
				Debuger.Log("this id cant be found: " + id);
				return null;
			}
			return dataMap[id];
		}
		
		private static List<s_illustration_info_data> readData(SqliteDataReader reader)
		{
			List<s_illustration_info_data> resultList = new List<s_illustration_info_data>();
			while (reader.Read()) {
				s_illustration_info_data itemParm = gen_item(reader);
				
				// The cache keeps whichever object was stored first for an id; the returned list
				// still holds this freshly built one.
				if(!dataMap.ContainsKey(itemParm.id))
				{
					dataMap.Add(itemParm.id, itemParm);
				}
				
				resultList.Add(itemParm);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return resultList;
		}

		public static List<s_illustration_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			// The col, op and value arrays are passed to SelectWhere unchanged; the other
			// overloads add ordering (orderItem, orderOp), paging (start, count) or both.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, col, op, value);
			List<s_illustration_info_data> resultList = readData(reader);
			return resultList;

		}
		
		public static List<s_illustration_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, col, op, value, orderItem, orderOp);
			List<s_illustration_info_data> resultList = readData(reader);
			return resultList;

		}
		
		public static List<s_illustration_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, col, op, value, start, count);
			List<s_illustration_info_data> resultList = readData(reader);
			return resultList;
			
		}
		
		public static List<s_illustration_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_illustration_info_data> resultList = readData(reader);
			return resultList;
			
		}

		public static void LoadAllData()
		{
			// Emptying the cache first means a reload replaces every cached row. Duplicate ids in
			// the table would make the Add below throw.
			UnLoadAllData();
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			//gen temp list
			while (reader.Read()) {
				s_illustration_info_data itemParm = gen_item(reader);

				dataMap.Add(itemParm.id, itemParm);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

		/// <summary>
		/// Looks up each column by name with GetOrdinal, so the table's column order does not
		/// matter. Each named column must exist and hold the type read here: GetInt32 for text and
		/// time, GetString for image and ogg.
		/// </summary>
		private static s_illustration_info_data gen_item(SqliteDataReader dataReader)
		{
			//(int id, int text, string image, string ogg, int time)	
			int idParm = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int textParm = dataReader.GetInt32(dataReader.GetOrdinal("text"));
			string imageParm = dataReader.GetString(dataReader.GetOrdinal("image"));
			string oggParm = dataReader.GetString(dataReader.GetOrdinal("ogg"));
			int timeParm = dataReader.GetInt32(dataReader.GetOrdinal("time"));
			
			s_illustration_info_data itemParm = new s_illustration_info_data(idParm, textParm, imageParm, oggParm, timeParm);

			return itemParm;
		}

		public static void UnLoadAllData()
		{
			dataMap.Clear();
		}
	}
}
