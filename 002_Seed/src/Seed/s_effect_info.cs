/*
 * Turns rows of the s_effect_info table into immutable records mixing int, float and string
 * columns, and keeps them in the static dataMap keyed by id. Lookups by id go through GetDataById,
 * which reads a single row via AddData only when the id is not yet cached. The four GetDataByQuery
 * overloads differ only in the arguments forwarded to SelectWhere (filter, ordering, start and
 * count) and share readData, which returns every matching row and caches ids it has not seen.
 * LoadAllData clears the cache and reads the entire table, while UnLoadAllData just clears it.
 * Each read path closes staticDBA after its rows are consumed.
 */
using UnityEngine;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System;
//特效位置调整表操作类
namespace  Seed {
	class s_effect_info
	{
		const string tableName = "s_effect_info";
		//数据对象
	 	public class s_effect_info_data {
				//获取对应key的信息
		public readonly int id;
		public readonly string resName;
		public readonly int destoryType;
		public readonly float destoryTime;
		public readonly int showLevel;
		public readonly int hookType;
		public readonly string hookName;
		public readonly float hookPosX;
		public readonly float hookPosY;
		public readonly float hookPosZ;
		public readonly float sizeX;
		public readonly float sizeY;
		public readonly float sizeZ;
		
		/// <summary>
		/// Thirteen values are copied into readonly fields, so the instance stored in dataMap stays
		/// unchanged for every caller sharing it.
		/// </summary>
		public 	s_effect_info_data(int id,string resName,int destoryType,float destoryTime,int showLevel,int hookType,string hookName,float hookPosX,float hookPosY,float hookPosZ,float sizeX,float sizeY,float sizeZ){
			this.id=id;
			this.resName=resName;
			this.destoryType=destoryType;
			this.destoryTime=destoryTime;
			this.showLevel=showLevel;
			this.hookType=hookType;
			this.hookName=hookName;
			this.hookPosX=hookPosX;
			this.hookPosY=hookPosY;
			this.hookPosZ=hookPosZ;
			this.sizeX=sizeX;
			this.sizeY=sizeY;
			this.sizeZ=sizeZ;
		}
	
	 	}
		//数据字典，用于存储已加载过的信息，避免重复加载
		public static Dictionary<int, s_effect_info_data> dataMap = new Dictionary<int, s_effect_info_data> ();

		public static int GetDataCount()
	   {
		        // This total comes straight from the database and ignores how many rows dataMap
		        // currently holds.
		        int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
				return count;
		}
		public static int GetDataCount(string[] col, string[] op, string[] value)
        {
		        // The col, op and value arrays describe conditions the same way AddData does:
		        // column, operator and string value at the same index.
		        int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
				return count;
		}
		//仅加载一条数据
		static bool AddData(int idParm){
			//查询语句
			string value = Convert.ToString (idParm);
			// The integer id is converted to a string (7 becomes "7") because SelectWhere takes
			// its values as text.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},new string[]{"id"},new string[]{"="},new string[]{value});
			//如果没找到则返回false
			if (!reader.Read ()) {
				// Because a miss is not cached, each GetDataById call for an absent id goes back
				// to the database.
				return false;
			}
			//把找到的数据加入字典
			s_effect_info_data data = gen_item(reader);
			// Only the first row is taken; a duplicate key is ruled out because GetDataById
			// checked ContainsKey before calling this.
			dataMap.Add (data.id, data);
			App.game.dataBaseMgr.staticDBA.Close ();
			return true;
		}

		//供外部调用，根据key获取val
		public static s_effect_info_data GetDataById(int id){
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
		static List<s_effect_info_data> readData(SqliteDataReader reader){
			List<s_effect_info_data> v = new List<s_effect_info_data> ();
			while (reader.Read()) {
				s_effect_info_data data = gen_item(reader);
				// The ContainsKey check leaves an already cached id in place, so the returned list
				// and dataMap may hold different objects for that id.
				if (!dataMap.ContainsKey(data.id)) {
					dataMap.Add(data.id, data);
				}
				v.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close ();
			return v;
		}
		
		//读取符合条件的数据
		public static List<s_effect_info_data> GetDataByQuery(string[] col,string[] op,string[] value) {
			//数据查询
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},col,op,value);	
			// The returned list may be empty but is never null, and its rows are now also
			// reachable through GetDataById without a query.
			List<s_effect_info_data> v = readData(reader);
			return v;
		}
		//读取符合条件的数据
		public static List<s_effect_info_data> GetDataByQuery(string[] col,string[] op,string[] value,string[] orderItem, string[] orderOp) {
			//数据查询
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},col,op,value,orderItem,orderOp);	
			List<s_effect_info_data> v = readData(reader);
			return v;
		}
		public static List<s_effect_info_data> GetDataByQuery(string[] col,string[] op,string[] value,int start,int count) {//start开始增加的下标，count读取的条数
			//数据查询
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},col,op,value,start,count);	
			// Rows outside the start/count window never pass through readData, so they stay
			// uncached.
			List<s_effect_info_data> v = readData(reader);
			return v;
		}
		public static List<s_effect_info_data> GetDataByQuery(string[] col,string[] op,string[] value,string[] orderItem, string[] orderOp,int start,int count) {//start开始增加的下标，count读取的条数
			//数据查询
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},col,op,value,orderItem,orderOp,start,count);	
			List<s_effect_info_data> v = readData(reader);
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
				s_effect_info_data data = gen_item(reader);
				// Clearing first means Add fails only on an id repeated within the table itself,
				// which makes it throw.
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close ();
		}
	
		//数据生成器
		static s_effect_info_data gen_item(SqliteDataReader dataReader){
			//属性定义
		int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
		string resName = dataReader.GetString(dataReader.GetOrdinal("resName"));
		int destoryType = dataReader.GetInt32(dataReader.GetOrdinal("destoryType"));
		// destoryTime and the hook and size columns are read with GetFloat, so those columns must
		// hold floating-point values for the read to succeed.
		float destoryTime = dataReader.GetFloat(dataReader.GetOrdinal("destoryTime"));
		int showLevel = dataReader.GetInt32(dataReader.GetOrdinal("showLevel"));
		int hookType = dataReader.GetInt32(dataReader.GetOrdinal("hookType"));
		string hookName = dataReader.GetString(dataReader.GetOrdinal("hookName"));
		float hookPosX = dataReader.GetFloat(dataReader.GetOrdinal("hookPosX"));
		float hookPosY = dataReader.GetFloat(dataReader.GetOrdinal("hookPosY"));
		float hookPosZ = dataReader.GetFloat(dataReader.GetOrdinal("hookPosZ"));
		float sizeX = dataReader.GetFloat(dataReader.GetOrdinal("sizeX"));
		float sizeY = dataReader.GetFloat(dataReader.GetOrdinal("sizeY"));
		// Every column is located by name through GetOrdinal, so the table's column order is
		// irrelevant, but a missing column makes the read fail.
		float sizeZ = dataReader.GetFloat(dataReader.GetOrdinal("sizeZ"));
		
			//生成数据类
			s_effect_info_data result = new 
				s_effect_info_data(
				id,resName,destoryType,destoryTime,showLevel,hookType,hookName,hookPosX,hookPosY,hookPosZ,sizeX,sizeY,sizeZ			);
			return result;
		}

		//卸载数据
		public static void UnLoadAllData(){
			// Once cleared, records load again lazily through GetDataById or in bulk through
			// LoadAllData.
			dataMap.Clear ();
		}
	
	}
}
