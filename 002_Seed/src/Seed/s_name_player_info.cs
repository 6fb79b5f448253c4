/// <summary>
/// Auto Generate From Tool
/// </summary>


using UnityEngine;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System;
using Seed;
using Rennolia.Game;

namespace Seed
{
	/// <summary>
	/// Holds a static cache of rows from the s_name_player_info table in dataMap and fills it three
	/// ways: one row at a time on demand through GetDataById, in batches through the GetDataByQuery
	/// overloads, or all at once through LoadAllData. The constructor does nothing.
	/// </summary>
	class s_name_player_info
	{
		// 表名
		private const string tableName="s_name_player_info";
		
		public s_name_player_info (){
			
		}
		
		
		// Static data
		public static Dictionary<int, s_name_player_info_data> dataMap = new Dictionary<int, s_name_player_info_data>();

		// row count
		public static int GetDataCount()
		{
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}
		
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			// Takes the same column, operator and value arrays as GetDataByQuery, and counts
			// matching rows in the database rather than in dataMap.
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return count;
		}
		
		// search the specific data and add it to dataMap
		private static bool AddData(int idParm)
		{
			// The id is turned into text because the filter values are string arrays. For example,
			// id 40 becomes "40".
			string strid = Convert.ToString(idParm);
			string[] cols={"id"};
			string[] ops={"="}; 
			string[] values={strid}; 
			
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"},cols, ops, values);
			
			if (!reader.Read())
			{
				return false;
			}
			
			s_name_player_info_data data = gen_item(reader);
			// The select filtered on id equal to idParm, so the cached key matches the id
			// GetDataById checked.
			dataMap.Add(data.id, data);
			
			App.game.dataBaseMgr.staticDBA.Close();
			
			return true;
		}
		
		public static s_name_player_info_data GetDataById(int id)
		{
			if (!dataMap.ContainsKey(id))
			{	
				// The database is consulted only on a cache miss; a hit returns the stored object
				// straight away.
				if (!AddData(id))
				{
					// Nothing is stored for a missing id, so the null result and this log repeat
					// on every later call with it.
					Debuger.Log("this id cant be found: "+id);
					return null;
				}
			}
			
			return dataMap[id];
		}
		private static List<s_name_player_info_data> readData(SqliteDataReader reader)
		{
			List<s_name_player_info_data> list = new List<s_name_player_info_data>();
			while (reader.Read())
			{
				s_name_player_info_data data = gen_item(reader);
                // Existing entries win. If id 3 is already in dataMap and the query returns it
                // again, the map keeps the old object while the list gets the newly built one.
                if (!dataMap.ContainsKey(data.id))
                {
				    dataMap.Add(data.id, data);
                }

				list.Add(data);
			}
			// Close runs only after the loop has read every row.
			App.game.dataBaseMgr.staticDBA.Close();
			
			return list;
		}
		
		public static List<s_name_player_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"},col, op, value);

		    List<s_name_player_info_data> list = readData(reader);

		    return list;
		}
		
		public static List<s_name_player_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
            // Works like the three-argument form, with orderItem and orderOp also handed to
            // SelectWhere. Results go through readData, so new rows are cached too.
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);

            List<s_name_player_info_data> list = readData(reader);

            return list;
		}
		
		public static List<s_name_player_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);

            List<s_name_player_info_data> list = readData(reader);

            return list;
		}
		
		public static List<s_name_player_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
		{
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);

            List<s_name_player_info_data> list = readData(reader);

            return list;
		}
		
		public static void LoadAllData()
		{
			// Without this clear, any id already loaded by GetDataById would make the Add below
			// throw.
			UnLoadAllData();
			
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

			while (reader.Read())
			{
				s_name_player_info_data data = gen_item(reader);
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

        // 生成数据
		private static s_name_player_info_data gen_item(SqliteDataReader dataReader)
		{
			// Each column is read as a 32-bit integer and looked up by name.
			int _id =	dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int _familyman =	dataReader.GetInt32(dataReader.GetOrdinal("familyman"));
			int _familywoman =	dataReader.GetInt32(dataReader.GetOrdinal("familywoman"));
			int _man =	dataReader.GetInt32(dataReader.GetOrdinal("man"));
			int _woman =	dataReader.GetInt32(dataReader.GetOrdinal("woman"));
			return new s_name_player_info_data(_id,_familyman,_familywoman,_man,_woman );
		}

        // Clear all data
		public static void UnLoadAllData()
		{
			dataMap.Clear();	
		}
		
		/// <summary>
		/// Fields are readonly and set only in the constructor, so a cached object never changes
		/// after it is built.
		/// </summary>
		public class s_name_player_info_data
		{
			public readonly int id; //id
public readonly int familyman; //姓氏(男)
public readonly int familywoman; //姓氏(女)
public readonly int man; //姓名(男)
public readonly int woman; //姓名(女)
			
			
			public s_name_player_info_data(int id,int familyman,int familywoman,int man,int woman)
			{
				this.id=id;
this.familyman=familyman;
this.familywoman=familywoman;
this.man=man;
this.woman=woman;
			}
		}
	}
}
