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
	/// Static lookup cache for the s_multi_pets_info table: GetDataById loads a single row on first
	/// request and keeps it in dataMap, GetDataByQuery runs filtered selects and caches rows not
	/// yet held, and LoadAllData refills the cache from the whole table. Instances carry no state;
	/// every member used is static.
	/// </summary>
	class s_multi_pets_info
	{
		// 表名
		private const string tableName="s_multi_pets_info";
		
		public s_multi_pets_info (){
			
		}
		
		
		// Static data
		public static Dictionary<int, s_multi_pets_info_data> dataMap = new Dictionary<int, s_multi_pets_info_data>();

		// row count
		public static int GetDataCount()
		{
			// Counts rows in the table itself, so the result is the same whether or not dataMap
			// has been filled.
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}
		
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return count;
		}
		
		// search the specific data and add it to dataMap
		private static bool AddData(int idParm)
		{
			string strid = Convert.ToString(idParm);
			// The filter is passed as matching one-element arrays of column, operator and value.
			// For id 7 this selects rows where id = "7".
			string[] cols={"id"};
			string[] ops={"="}; 
			string[] values={strid}; 
			
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"},cols, ops, values);
			
			// No row means the id is absent: false is returned and nothing is cached.
			if (!reader.Read())
			{
				return false;
			}
			
			s_multi_pets_info_data data = gen_item(reader);
			dataMap.Add(data.id, data);
			
			// Close follows gen_item because the row can only be read while the reader is still
			// open.
			App.game.dataBaseMgr.staticDBA.Close();
			
			return true;
		}
		
		public static s_multi_pets_info_data GetDataById(int id)
		{
			// For id 12, the first call misses and goes to AddData. A second call finds the entry
			// and returns the same object with no query.
			if (!dataMap.ContainsKey(id))
			{	
				if (!AddData(id))
				{
					Debuger.Log("this id cant be found: "+id);
					// An unknown id is never cached, so callers get null and each repeat call
					// queries again.
					return null;
				}
			}
			
			return dataMap[id];
		}
		private static List<s_multi_pets_info_data> readData(SqliteDataReader reader)
		{
			List<s_multi_pets_info_data> list = new List<s_multi_pets_info_data>();
			while (reader.Read())
			{
				s_multi_pets_info_data data = gen_item(reader);
                // A row whose id is already cached leaves the cached object in place, yet the
                // newly built object still goes into the returned list.
                if (!dataMap.ContainsKey(data.id))
                {
				    dataMap.Add(data.id, data);
                }

				list.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			
			return list;
		}
		
		public static List<s_multi_pets_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"},col, op, value);

		    List<s_multi_pets_info_data> list = readData(reader);

		    return list;
		}
		
		public static List<s_multi_pets_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);

            List<s_multi_pets_info_data> list = readData(reader);

            return list;
		}
		
		public static List<s_multi_pets_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);

            List<s_multi_pets_info_data> list = readData(reader);

            return list;
		}
		
		public static List<s_multi_pets_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
		{
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);

            List<s_multi_pets_info_data> list = readData(reader);

            return list;
		}
		
		public static void LoadAllData()
		{
			// Clearing first keeps the Add below from throwing on ids cached earlier. A duplicate
			// id inside the table would still throw ArgumentException.
			UnLoadAllData();
			
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

			while (reader.Read())
			{
				s_multi_pets_info_data data = gen_item(reader);
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

        // 生成数据
		private static s_multi_pets_info_data gen_item(SqliteDataReader dataReader)
		{
			// Columns are found by name through GetOrdinal, so their order in the table does not
			// matter.
			int _id =	dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int _playingmethod =	dataReader.GetInt32(dataReader.GetOrdinal("playingmethod"));
			int _carryup =	dataReader.GetInt32(dataReader.GetOrdinal("carryup"));
			int _auto_zhandou =	dataReader.GetInt32(dataReader.GetOrdinal("auto_zhandou"));
			return new s_multi_pets_info_data(_id,_playingmethod,_carryup,_auto_zhandou );
		}

        // Clear all data
		public static void UnLoadAllData()
		{
			dataMap.Clear();	
		}
		
		/// <summary>
		/// Read-only row: the four integers are fixed by the constructor and shared by every caller
		/// that gets this instance from dataMap.
		/// </summary>
		public class s_multi_pets_info_data
		{
			public readonly int id; //英文名字母副本ID
public readonly int playingmethod; //玩法
public readonly int carryup; //携带数量上限
public readonly int auto_zhandou; //开启自动战斗品质（0=白色，1=绿色，2=蓝色，3=紫色，4=橙色，5=皓月）
			
			
			public s_multi_pets_info_data(int id,int playingmethod,int carryup,int auto_zhandou)
			{
				this.id=id;
this.playingmethod=playingmethod;
this.carryup=carryup;
this.auto_zhandou=auto_zhandou;
			}
		}
	}
}
