/*
 * Reads rows of the s_pet_skill_info table through the shared App.game.dataBaseMgr.staticDBA
 * accessor and keeps them as read-only records in a static dictionary keyed by id. GetDataById
 * fills that cache one row at a time on demand. The GetDataByQuery overloads read filtered or
 * paged row sets and add any new ids to the same cache. LoadAllData replaces the cache with the
 * whole table, and UnLoadAllData empties it.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Data;

namespace Seed
{
	class s_pet_skill_info
	{
		private const string tableName = "s_pet_skill_info";
		
		public class s_pet_skill_info_data
		{
			public readonly System.Int32 id;
			public readonly System.Int32 openSkillId;
			public readonly System.Int32 needStepNum;
			public readonly System.Int32 costItemId;
			public readonly System.Int32 costItemNum;
			public readonly System.Int32 costTypeId;
			
			public s_pet_skill_info_data(System.Int32 id, System.Int32 openSkillId, System.Int32 needStepNum, System.Int32 costItemId, System.Int32 costItemNum, System.Int32 costTypeId)
			{
				this.id = id;
				this.openSkillId = openSkillId;
				this.needStepNum = needStepNum;
				this.costItemId = costItemId;
				this.costItemNum = costItemNum;
				this.costTypeId = costTypeId;
			}
		}

		/// <summary>
		/// One cache shared by every method here. Because it is public and static, outside code can
		/// also read or change it for the whole process.
		/// </summary>
		public static Dictionary<int, s_pet_skill_info_data> dataMap = new Dictionary<int, s_pet_skill_info_data>();

		public static int GetDataCount()
		{
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}
		
		/// <summary>
		/// col, op and value are parallel arrays of filter conditions. AddData passes them in the
		/// same shape for its id lookup, for example {"id"}, {"="}, {"7"}.
		/// </summary>
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return count;
		}

		/// <summary>
		/// Fetches the row whose id equals idParm and caches it, returning false when nothing
		/// matches. Only the first row read is used. The column mapping here repeats gen_item, so a
		/// column change must be made in both places.
		/// </summary>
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
				s_pet_skill_info_data resData = new s_pet_skill_info_data(reader.GetInt32(reader.GetOrdinal("id")),reader.GetInt32(reader.GetOrdinal("openSkillId")),reader.GetInt32(reader.GetOrdinal("needStepNum")),reader.GetInt32(reader.GetOrdinal("costItemId")),reader.GetInt32(reader.GetOrdinal("costItemNum")),reader.GetInt32(reader.GetOrdinal("costTypeId")));
				// Add throws if the key already exists; GetDataById calls this only after finding
				// the id absent from the cache.
				dataMap.Add(resData.id, resData);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}

		/// <summary>
		/// On a miss, loads the row and then serves it from the cache. Example: the first call with
		/// 12 misses, AddData queries id = 12 and stores the row, and later calls with 12 return
		/// that same object without a query. An unknown id logs a message and returns null, and
		/// because the miss is not cached, every such call queries again.
		/// </summary>
		public static s_pet_skill_info_data GetDataById(int id)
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
		/// Caches only ids not yet present, so existing entries keep their object. For an id
		/// already cached, the returned list holds a freshly read copy rather than the cached
		/// instance.
		/// </summary>
		private static List<s_pet_skill_info_data> readData(SqliteDataReader reader)
		{
			List<s_pet_skill_info_data> res = new List<s_pet_skill_info_data>();
			while(reader.Read())
			{
				s_pet_skill_info_data item = gen_item(reader);
				
				if(!dataMap.ContainsKey(item.id))
				{
					dataMap.Add(item.id, item);
				}
				
				res.Add(item);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return res;
		}

		public static List<s_pet_skill_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
			List<s_pet_skill_info_data> res = readData(reader);
			return res;
		}		

		public static List<s_pet_skill_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_pet_skill_info_data> res = readData(reader);
			return res;
		}

		public static List<s_pet_skill_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_pet_skill_info_data> res = readData(reader);
			return res;
		}

		public static List<s_pet_skill_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_pet_skill_info_data> res = readData(reader);
			return res;
		}
		
		/// <summary>
		/// The cache is cleared first so each row can go in with Add. Two rows sharing an id would
		/// make Add throw partway through, leaving the cache only partly filled.
		/// </summary>
		public static void LoadAllData()
		{
			UnLoadAllData();

			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while(reader.Read())
			{
				s_pet_skill_info_data item = gen_item(reader);
				dataMap.Add(item.id, item);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}	

		private static s_pet_skill_info_data gen_item(SqliteDataReader dataReader)
		{
			System.Int32 _id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			System.Int32 _openSkillId = dataReader.GetInt32(dataReader.GetOrdinal("openSkillId"));
			System.Int32 _needStepNum = dataReader.GetInt32(dataReader.GetOrdinal("needStepNum"));
			System.Int32 _costItemId = dataReader.GetInt32(dataReader.GetOrdinal("costItemId"));
			System.Int32 _costItemNum = dataReader.GetInt32(dataReader.GetOrdinal("costItemNum"));
			System.Int32 _costTypeId = dataReader.GetInt32(dataReader.GetOrdinal("costTypeId"));
			s_pet_skill_info_data res = new s_pet_skill_info_data(_id, _openSkillId, _needStepNum, _costItemId, _costItemNum, _costTypeId);
			return res;
		}	

		public static void UnLoadAllData()
		{
			dataMap.Clear();
		}
	}
}
