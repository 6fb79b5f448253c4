/*
 * Reads the s_pet_yuanfen_info table through the shared App.game.dataBaseMgr.staticDBA accessor
 * into read-only records of four integers and two strings, cached in a static dictionary keyed by
 * id. Single lookups load rows lazily, queries merge unseen ids into the cache, and LoadAllData
 * rebuilds it from the whole table. propertyid and property are stored as raw text without
 * parsing.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Data;

namespace Seed
{
	class s_pet_yuanfen_info
	{
		private const string tableName = "s_pet_yuanfen_info";
		
		/// <summary>
		/// Read-only record whose fields are each set once from the column of the same name.
		/// </summary>
		public class s_pet_yuanfen_info_data
		{
			public readonly System.Int32 id;
			public readonly System.Int32 petid;
			public readonly System.Int32 lotpetid;
			public readonly System.Int32 petlevel;
			public readonly System.String propertyid;
			public readonly System.String property;
			
			public s_pet_yuanfen_info_data(System.Int32 id, System.Int32 petid, System.Int32 lotpetid, System.Int32 petlevel, System.String propertyid, System.String property)
			{
				this.id = id;
				this.petid = petid;
				this.lotpetid = lotpetid;
				this.petlevel = petlevel;
				this.propertyid = propertyid;
				this.property = property;
			}
		}

		public static Dictionary<int, s_pet_yuanfen_info_data> dataMap = new Dictionary<int, s_pet_yuanfen_info_data>();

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

		/// <summary>
		/// Converts the id to text for the accessor's string filter, then reads the first matching
		/// row. False means no row has this id. The inline mapping here must stay in step with
		/// gen_item.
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
				s_pet_yuanfen_info_data resData = new s_pet_yuanfen_info_data(reader.GetInt32(reader.GetOrdinal("id")),reader.GetInt32(reader.GetOrdinal("petid")),reader.GetInt32(reader.GetOrdinal("lotpetid")),reader.GetInt32(reader.GetOrdinal("petlevel")),reader.GetString(reader.GetOrdinal("propertyid")),reader.GetString(reader.GetOrdinal("property")));
				dataMap.Add(resData.id, resData);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}

		/// <summary>
		/// Only a successful AddData puts the id in the cache, so the final dictionary index is
		/// reached only for a present key. A missing id logs and returns null instead of throwing.
		/// </summary>
		public static s_pet_yuanfen_info_data GetDataById(int id)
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
		/// Skips cache insertion for ids already present, so existing entries are kept. The list
		/// still contains a record for every row read, cached or not.
		/// </summary>
		private static List<s_pet_yuanfen_info_data> readData(SqliteDataReader reader)
		{
			List<s_pet_yuanfen_info_data> res = new List<s_pet_yuanfen_info_data>();
			while(reader.Read())
			{
				s_pet_yuanfen_info_data item = gen_item(reader);
				
				if(!dataMap.ContainsKey(item.id))
				{
					dataMap.Add(item.id, item);
				}
				
				res.Add(item);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return res;
		}

		public static List<s_pet_yuanfen_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
			List<s_pet_yuanfen_info_data> res = readData(reader);
			return res;
		}		

		public static List<s_pet_yuanfen_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_pet_yuanfen_info_data> res = readData(reader);
			return res;
		}

		public static List<s_pet_yuanfen_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_pet_yuanfen_info_data> res = readData(reader);
			return res;
		}

		/// <summary>
		/// Combines the filter arrays, ordering via orderItem and orderOp, and a start/count row
		/// window in one SelectWhere call, and hands the reader to readData.
		/// </summary>
		public static List<s_pet_yuanfen_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_pet_yuanfen_info_data> res = readData(reader);
			return res;
		}
		
		public static void LoadAllData()
		{
			UnLoadAllData();

			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while(reader.Read())
			{
				s_pet_yuanfen_info_data item = gen_item(reader);
				dataMap.Add(item.id, item);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}	

		/// <summary>
		/// Reads each column by name from the current row, GetInt32 for the four integers and
		/// GetString for the two text columns. A missing column name makes GetOrdinal throw.
		/// </summary>
		private static s_pet_yuanfen_info_data gen_item(SqliteDataReader dataReader)
		{
			System.Int32 _id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			System.Int32 _petid = dataReader.GetInt32(dataReader.GetOrdinal("petid"));
			System.Int32 _lotpetid = dataReader.GetInt32(dataReader.GetOrdinal("lotpetid"));
			System.Int32 _petlevel = dataReader.GetInt32(dataReader.GetOrdinal("petlevel"));
			System.String _propertyid = dataReader.GetString(dataReader.GetOrdinal("propertyid"));
			System.String _property = dataReader.GetString(dataReader.GetOrdinal("property"));
			s_pet_yuanfen_info_data res = new s_pet_yuanfen_info_data(_id, _petid, _lotpetid, _petlevel, _propertyid, _property);
			return res;
		}	

		/// <summary>
		/// Only the in-memory cache is cleared.
		/// </summary>
		public static void UnLoadAllData()
		{
			dataMap.Clear();
		}
	}
}
