/*
 * Caches rows of the s_pet_wabao_set_info table as read-only five-integer records keyed by id,
 * read through the shared staticDBA accessor. Records arrive on demand through GetDataById, as a
 * side effect of the GetDataByQuery overloads, or all at once through LoadAllData. UnLoadAllData
 * empties the cache so later lookups reload from the database.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Data;

namespace Seed
{
	class s_pet_wabao_set_info
	{
		private const string tableName = "s_pet_wabao_set_info";
		
		public class s_pet_wabao_set_info_data
		{
			public readonly System.Int32 id;
			public readonly System.Int32 level;
			public readonly System.Int32 vip;
			public readonly System.Int32 buttonhint;
			public readonly System.Int32 hithint;
			
			public s_pet_wabao_set_info_data(System.Int32 id, System.Int32 level, System.Int32 vip, System.Int32 buttonhint, System.Int32 hithint)
			{
				this.id = id;
				this.level = level;
				this.vip = vip;
				this.buttonhint = buttonhint;
				this.hithint = hithint;
			}
		}

		/// <summary>
		/// Filled by GetDataById, readData and LoadAllData, and emptied by UnLoadAllData. Public
		/// access lets outside code change it directly.
		/// </summary>
		public static Dictionary<int, s_pet_wabao_set_info_data> dataMap = new Dictionary<int, s_pet_wabao_set_info_data>();

		public static int GetDataCount()
		{
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}
		
		/// <summary>
		/// Passes the same parallel col, op and value arrays the query methods use. Both this count
		/// and the unfiltered one are worked out against the table, not the cache.
		/// </summary>
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return count;
		}

		private static bool AddData(int idParm)
		{ 
			string id = Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{id});
			if(!reader.Read())
			{
				return false;
			}
			else
			{	
				s_pet_wabao_set_info_data resData = new s_pet_wabao_set_info_data(reader.GetInt32(reader.GetOrdinal("id")),reader.GetInt32(reader.GetOrdinal("level")),reader.GetInt32(reader.GetOrdinal("vip")),reader.GetInt32(reader.GetOrdinal("buttonhint")),reader.GetInt32(reader.GetOrdinal("hithint")));
				dataMap.Add(resData.id, resData);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}

		/// <summary>
		/// Example: a first call with 3 misses the cache, AddData queries id = 3 and stores the
		/// row, and the next call with 3 returns the stored object with no query. When no row
		/// matches, the method logs and returns null.
		/// </summary>
		public static s_pet_wabao_set_info_data GetDataById(int id)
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

		/// <summary>
		/// New ids are inserted and existing ones are left alone, so the cache keeps its first
		/// object per id. The list returns what was read on this pass.
		/// </summary>
		private static List<s_pet_wabao_set_info_data> readData(SqliteDataReader reader)
		{
			List<s_pet_wabao_set_info_data> res = new List<s_pet_wabao_set_info_data>();
			while(reader.Read())
			{
				s_pet_wabao_set_info_data item = gen_item(reader);
				
				if(!dataMap.ContainsKey(item.id))
				{
					dataMap.Add(item.id, item);
				}
				
				res.Add(item);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return res;
		}

		public static List<s_pet_wabao_set_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
			List<s_pet_wabao_set_info_data> res = readData(reader);
			return res;
		}		

		public static List<s_pet_wabao_set_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_pet_wabao_set_info_data> res = readData(reader);
			return res;
		}

		public static List<s_pet_wabao_set_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_pet_wabao_set_info_data> res = readData(reader);
			return res;
		}

		public static List<s_pet_wabao_set_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_pet_wabao_set_info_data> res = readData(reader);
			return res;
		}
		
		/// <summary>
		/// Clears the cache, then adds every row of the full table. Add throws if two rows share an
		/// id.
		/// </summary>
		public static void LoadAllData()
		{
			UnLoadAllData();

			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while(reader.Read())
			{
				s_pet_wabao_set_info_data item = gen_item(reader);
				dataMap.Add(item.id, item);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}	

		private static s_pet_wabao_set_info_data gen_item(SqliteDataReader dataReader)
		{
			System.Int32 _id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			System.Int32 _level = dataReader.GetInt32(dataReader.GetOrdinal("level"));
			System.Int32 _vip = dataReader.GetInt32(dataReader.GetOrdinal("vip"));
			System.Int32 _buttonhint = dataReader.GetInt32(dataReader.GetOrdinal("buttonhint"));
			System.Int32 _hithint = dataReader.GetInt32(dataReader.GetOrdinal("hithint"));
			s_pet_wabao_set_info_data res = new s_pet_wabao_set_info_data(_id, _level, _vip, _buttonhint, _hithint);
			return res;
		}	

		/// <summary>
		/// After this, GetDataById fetches rows one at a time again until LoadAllData is called.
		/// </summary>
		public static void UnLoadAllData()
		{
			dataMap.Clear();
		}
	}
}
