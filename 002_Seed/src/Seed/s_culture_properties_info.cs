/*
 * Reads rows of the s_culture_properties_info SQLite table into read-only records and caches them
 * in the static dataMap, keyed by id. GetDataById fills the cache one row at a time through
 * AddData. The GetDataByQuery overloads run a filtered select and cache any ids not yet present.
 * LoadAllData empties the cache and refills it from the whole table. Every path builds records
 * through gen_item and then calls Close on the shared staticDBA.
 */
using UnityEngine;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System;
//人物属性资质加成表操作类
namespace  Seed {
	class s_culture_properties_info
	{
		const string tableName = "s_culture_properties_info";
		//数据对象
	 	public class s_culture_properties_info_data {
				//获取对应key的信息
		public readonly int id;
		public readonly int type;
		public readonly int career;
		public readonly string properties;
		
		/// <summary>
		/// All fields are readonly, so a record cannot change after gen_item builds it, and every
		/// caller reading it from dataMap gets that same instance.
		/// </summary>
		public 	s_culture_properties_info_data(int id,int type,int career,string properties){
			this.id=id;
			this.type=type;
			this.career=career;
			this.properties=properties;
		}
	
	 	}
		//数据字典，用于存储已加载过的信息，避免重复加载
		public static Dictionary<int, s_culture_properties_info_data> dataMap = new Dictionary<int, s_culture_properties_info_data> ();

		public static int GetDataCount()
	   {
		        // Counts rows in the database itself; dataMap is not consulted, so the result is
		        // the same whether or not anything is cached.
		        int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
				return count;
		}
		public static int GetDataCount(string[] col, string[] op, string[] value)
        {
		        int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
				return count;
		}
		//仅加载一条数据
		static bool AddData(int idParm){
			//查询语句
			string value = Convert.ToString (idParm);
			// The id becomes text (5 becomes "5") because filter values are strings; this selects
			// rows where id = 5.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},new string[]{"id"},new string[]{"="},new string[]{value});
			//如果没找到则返回false
			if (!reader.Read ()) {
				// Nothing is cached for a miss, so the same unknown id is queried again on every
				// later GetDataById call.
				return false;
			}
			//把找到的数据加入字典
			s_culture_properties_info_data data = gen_item(reader);
			// Only the first returned row is used, and Add cannot collide because GetDataById
			// calls this only after ContainsKey returned false.
			dataMap.Add (data.id, data);
			App.game.dataBaseMgr.staticDBA.Close ();
			return true;
		}

		//供外部调用，根据key获取val
		public static s_culture_properties_info_data GetDataById(int id){
			//如果字典中没有此数据，则加载
			if (!dataMap.ContainsKey(id)) {
				if(!AddData(id)){
					Debuger.Log("this id cant be found: " + id);
					//如果找不到，则返回null
					return null;
				}
			}
				//返回数据
				return dataMap [id];
		}
		
		//从查询中读取数据，并返回符合条件的数据列表(提取公用方法)
		static List<s_culture_properties_info_data> readData(SqliteDataReader reader){
			List<s_culture_properties_info_data> v = new List<s_culture_properties_info_data> ();
			while (reader.Read()) {
				s_culture_properties_info_data data = gen_item(reader);
				// An id already in dataMap is not replaced: the cache keeps the older instance
				// while the returned list holds the newly built one.
				if (!dataMap.ContainsKey(data.id)) {
					dataMap.Add(data.id, data);
				}
				v.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close ();
			return v;
		}
		
		//读取符合条件的数据
		public static List<s_culture_properties_info_data> GetDataByQuery(string[] col,string[] op,string[] value) {
			//数据查询
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},col,op,value);	
			List<s_culture_properties_info_data> v = readData(reader);
			return v;
		}
		//读取符合条件的数据
		public static List<s_culture_properties_info_data> GetDataByQuery(string[] col,string[] op,string[] value,string[] orderItem, string[] orderOp) {
			//数据查询
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},col,op,value,orderItem,orderOp);	
			List<s_culture_properties_info_data> v = readData(reader);
			return v;
		}
		public static List<s_culture_properties_info_data> GetDataByQuery(string[] col,string[] op,string[] value,int start,int count) {//start开始增加的下标，count读取的条数
			//数据查询
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},col,op,value,start,count);	
			List<s_culture_properties_info_data> v = readData(reader);
			return v;
		}
		public static List<s_culture_properties_info_data> GetDataByQuery(string[] col,string[] op,string[] value,string[] orderItem, string[] orderOp,int start,int count) {//start开始增加的下标，count读取的条数
			//数据查询
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},col,op,value,orderItem,orderOp,start,count);	
			List<s_culture_properties_info_data> v = readData(reader);
			return v;
		}

		//加载所有数据
		public static void LoadAllData(){
			//卸载全部
			UnLoadAllData();
			//数据查询
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable (tableName);
			//循环数据库将数据生成数据列表并放入字典
			while (reader.Read ()) {
				s_culture_properties_info_data data = gen_item(reader);
				// The cache was cleared just above, so Add throws only if the table itself holds
				// the same id twice.
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close ();
		}
	
		//数据生成器
		static s_culture_properties_info_data gen_item(SqliteDataReader dataReader){
			//属性定义
		int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
		// Columns are found by name through GetOrdinal, so their order in the table does not
		// matter, but each named column must exist.
		int type = dataReader.GetInt32(dataReader.GetOrdinal("type"));
		int career = dataReader.GetInt32(dataReader.GetOrdinal("career"));
		string properties = dataReader.GetString(dataReader.GetOrdinal("properties"));
		
			//生成数据类
			s_culture_properties_info_data result = new 
				s_culture_properties_info_data(
				id,type,career,properties			);
			return result;
		}

		//卸载数据
		public static void UnLoadAllData(){
			// Later GetDataById calls then reload each id from the database on demand.
			dataMap.Clear ();
		}
	
	}
}
