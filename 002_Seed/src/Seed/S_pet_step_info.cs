/*
 * Caches rows of the s_pet_step_info table as read-only records keyed by id, read through the
 * shared staticDBA accessor. Single ids are loaded lazily by GetDataById, query results are merged
 * into the cache without replacing existing entries, and LoadAllData rebuilds the cache from the
 * full table. Every path builds its records from named columns and then calls Close on the
 * accessor.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Data;

namespace Seed
{
	class s_pet_step_info
	{
		private const string tableName = "s_pet_step_info";
		
		public class s_pet_step_info_data
		{
			public readonly System.Int32 id;
			public readonly System.Int32 stepNum;
			public readonly System.Int32 basicSuccessRate;
			public readonly System.Int32 costItemId;
			public readonly System.Int32 costItemNum;
			
			public s_pet_step_info_data(System.Int32 id, System.Int32 stepNum, System.Int32 basicSuccessRate, System.Int32 costItemId, System.Int32 costItemNum)
			{
				this.id = id;
				this.stepNum = stepNum;
				this.basicSuccessRate = basicSuccessRate;
				this.costItemId = costItemId;
				this.costItemNum = costItemNum;
			}
		}

		public static Dictionary<int, s_pet_step_info_data> dataMap = new Dictionary<int, s_pet_step_info_data>();

		/// <summary>
		/// Counts rows in the database table itself, so the result does not depend on how much of
		/// the table is cached.
		/// </summary>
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

		private static bool AddData(int idParm)
		{ 
			// The accessor takes filter values as strings, so the int id is turned into text
			// before building the id = value condition.
			string id = Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{id});
			if(!reader.Read())
			{
				return false;
			}
			else
			{	
				s_pet_step_info_data resData = new s_pet_step_info_data(reader.GetInt32(reader.GetOrdinal("id")),reader.GetInt32(reader.GetOrdinal("stepNum")),reader.GetInt32(reader.GetOrdinal("basicSuccessRate")),reader.GetInt32(reader.GetOrdinal("costItemId")),reader.GetInt32(reader.GetOrdinal("costItemNum")));
				dataMap.Add(resData.id, resData);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}

		/// <summary>
		/// Returns null and logs when no row has this id, so callers must check for null before
		/// reading fields.
		/// </summary>
		public static s_pet_step_info_data GetDataById(int id)
		{
			if (dataMap.ContainsKey(id) == false)
			{
				if (AddData(id) == false)
				{
					Debuger.Log("this id cant be found: " + id);
					return null;
				}
			}
			return dataMap[id];
		}

		private static List<s_pet_step_info_data> readData(SqliteDataReader reader)
		{
			List<s_pet_step_info_data> res = new List<s_pet_step_info_data>();
			while(reader.Read())
			{
				s_pet_step_info_data item = gen_item(reader);
				
				if(!dataMap.ContainsKey(item.id))
				{
					dataMap.Add(item.id, item);
				}
				
				res.Add(item);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return res;
		}

		/// <summary>
		/// The four GetDataByQuery overloads differ only in what they pass to SelectWhere: the
		/// filter arrays alone, plus orderItem and orderOp for ordering, plus start and count for a
		/// window of rows, or all of these. Each one returns every row read, including rows already
		/// cached.
		/// </summary>
		public static List<s_pet_step_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
			List<s_pet_step_info_data> res = readData(reader);
			return res;
		}		

		public static List<s_pet_step_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_pet_step_info_data> res = readData(reader);
			return res;
		}

		public static List<s_pet_step_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_pet_step_info_data> res = readData(reader);
			return res;
		}

		public static List<s_pet_step_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_pet_step_info_data> res = readData(reader);
			return res;
		}
		
		/// <summary>
		/// Starts from an empty cache so each id is inserted exactly once. A table with duplicate
		/// ids would throw from Add partway through the load.
		/// </summary>
		public static void LoadAllData()
		{
			UnLoadAllData();

			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while(reader.Read())
			{
				s_pet_step_info_data item = gen_item(reader);
				dataMap.Add(item.id, item);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}	

		/// <summary>
		/// Looks up each column by name on the reader's current row. If a named column is missing
		/// from the table, GetOrdinal throws.
		/// </summary>
		private static s_pet_step_info_data gen_item(SqliteDataReader dataReader)
		{
			System.Int32 _id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			System.Int32 _stepNum = dataReader.GetInt32(dataReader.GetOrdinal("stepNum"));
			System.Int32 _basicSuccessRate = dataReader.GetInt32(dataReader.GetOrdinal("basicSuccessRate"));
			System.Int32 _costItemId = dataReader.GetInt32(dataReader.GetOrdinal("costItemId"));
			System.Int32 _costItemNum = dataReader.GetInt32(dataReader.GetOrdinal("costItemNum"));
			s_pet_step_info_data res = new s_pet_step_info_data(_id, _stepNum, _basicSuccessRate, _costItemId, _costItemNum);
			return res;
		}	

		/// <summary>
		/// Clears only the in-memory cache; later lookups query the database again row by row.
		/// </summary>
		public static void UnLoadAllData()
		{
			dataMap.Clear();
		}
	}
}
