/*
 * Caches rows of the s_jingling_info table (id, integer name, type, value and text, and model,
 * icon and effect1 strings) in a static dictionary keyed by id. GetDataById loads a missing row on
 * demand and returns null if it does not exist. The GetDataByQuery overloads run SelectWhere,
 * merge new ids into the cache through readData and write a debug log line whenever a query
 * returns no rows. LoadAllData rebuilds the cache from the full table. Each loader closes the
 * shared staticDBA connection after reading, so rows must be consumed first.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
	class s_jingling_info
	{			
		private const string tableName = "s_jingling_info";

		/// <summary>
		/// Immutable row object; the eight fields are set only in the constructor, in the order
		/// gen_item passes them.
		/// </summary>
		public class s_jingling_info_data
		{
			public readonly int id;
			public readonly int name;
			public readonly string model;
			public readonly string icon;
			public readonly int type;
			public readonly int value;
			public readonly int text;
			public readonly string effect1;

			public s_jingling_info_data(int id, int name, string model, string icon, int type, int value, int text, string effect1)
			{
				this.id = id;
				this.name = name;
				this.model = model;
				this.icon = icon;
				this.type = type;
				this.value = value;
				this.text = text;
				this.effect1 = effect1;
			}
		}

		/// <summary>
		/// Public static cache shared by every loader here; entries stay until UnLoadAllData or
		/// LoadAllData clears them.
		/// </summary>
		public static Dictionary<int, s_jingling_info_data> dataMap = new Dictionary<int, s_jingling_info_data>();
		
		public static int GetDataCount()
		{
			// Counts table rows directly, independent of how much of the table is cached.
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
			// The numeric id becomes text for the filter, e.g. 3 becomes "3". With no match it
			// returns false. Otherwise it caches the row, then closes the connection. GetDataById
			// calls it only on a miss, so Add does not hit an existing key.
			string id = Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, new[] {
			"id"}, new[] {"="}, new[] {id});
			if (reader.Read() == false) {
				return false;
			}

			s_jingling_info_data itemParm = gen_item(reader);
			
			dataMap.Add(itemParm.id, itemParm);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}
		
		public static s_jingling_info_data GetDataById(int id)
		{
			// Because of short-circuiting, AddData runs only for an uncached id. A second call for
			// the same id is answered from the cache without a query.
			if (!dataMap.ContainsKey(id) && !AddData(id)) {
				Debuger.Log("this id cant be found: " + id);
				return null;
			}
			return dataMap[id];
		}
		
		private static List<s_jingling_info_data> readData(SqliteDataReader reader)
		{
			// Ids already in the cache keep their first object; the returned list still contains
			// every row in reader order.
			List<s_jingling_info_data> resultList = new List<s_jingling_info_data>();
			while (reader.Read()) {
				s_jingling_info_data itemParm = gen_item(reader);
				
				if(!dataMap.ContainsKey(itemParm.id))
				{
					dataMap.Add(itemParm.id, itemParm);
				}
				
				resultList.Add(itemParm);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return resultList;
		}

		public static List<s_jingling_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, col, op, value);
			List<s_jingling_info_data> resultList = readData(reader);
			// An empty result is still returned as an empty list, not null; the log line only
			// records that the filter matched nothing.
			if (resultList.Count == 0) {
				Debuger.Log("tableName:s_jingling_info  col:" + col + "  op:" + op + "  value:" + value);
			}
			return resultList;

		}
		
		public static List<s_jingling_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, col, op, value, orderItem, orderOp);
			List<s_jingling_info_data> resultList = readData(reader);
			if (resultList.Count == 0) {
				// Logs the ordering arrays too when the ordered query matches nothing.
				Debuger.Log("tableName:s_jingling_info  col:" + col + "  op:" + op + "  value:" + value + "  orderItem:"+ orderItem + "  orderOp:" + orderOp);
			}
			return resultList;

		}
		
		public static List<s_jingling_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, col, op, value, start, count);
			List<s_jingling_info_data> resultList = readData(reader);
			if (resultList.Count == 0) {
				// With paging, an empty list can also mean start is past the last matching row,
				// and that case logs as well.
				Debuger.Log("tableName:s_jingling_info  col:" + col + "  op:" + op + "  value:" + value + "  start:"+ start + "  count:" + count);
			}
			return resultList;
			
		}
		
		public static List<s_jingling_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_jingling_info_data> resultList = readData(reader);
			if (resultList.Count == 0) {
				// Logs all seven arguments when the combined filter, order and paging query
				// returns no rows.
				Debuger.Log("tableName:s_jingling_info  col:" + col + "  op:" + op + "  value:" + value + "  orderItem:"+ orderItem + "  orderOp:" + orderOp + "  start:"+ start + "  count:" + count);
			}
			return resultList;
			
		}

		public static void LoadAllData()
		{
			// The cache is cleared first so the full read below starts empty. A repeated id in the
			// table would make Dictionary.Add throw.
			UnLoadAllData();
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			//gen temp list
			while (reader.Read()) {
				s_jingling_info_data itemParm = gen_item(reader);

				dataMap.Add(itemParm.id, itemParm);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

		/// <summary>
		/// Reads each column by name with GetOrdinal. name, type, value and text use GetInt32 and
		/// the other three use GetString, so each column must exist with a matching type.
		/// </summary>
		private static s_jingling_info_data gen_item(SqliteDataReader dataReader)
		{
			//(int id, int name, string model, string icon, int type, int value, int text, string effect1)	
			int idParm = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int nameParm = dataReader.GetInt32(dataReader.GetOrdinal("name"));
			string modelParm = dataReader.GetString(dataReader.GetOrdinal("model"));
			string iconParm = dataReader.GetString(dataReader.GetOrdinal("icon"));
			int typeParm = dataReader.GetInt32(dataReader.GetOrdinal("type"));
			int valueParm = dataReader.GetInt32(dataReader.GetOrdinal("value"));
			int textParm = dataReader.GetInt32(dataReader.GetOrdinal("text"));
			string effect1Parm = dataReader.GetString(dataReader.GetOrdinal("effect1"));
			
			s_jingling_info_data itemParm = new s_jingling_info_data(idParm, nameParm, modelParm, iconParm, typeParm, valueParm, textParm, effect1Parm);

			return itemParm;
		}

		public static void UnLoadAllData()
		{
			// Only the in-memory cache is cleared; the table is untouched, and GetDataById will
			// load rows from it again.
			dataMap.Clear();
		}
	}
}
