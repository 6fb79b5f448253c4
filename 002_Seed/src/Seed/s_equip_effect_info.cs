/*
 * Loads rows of the s_equip_effect_info table, mostly integer columns plus one string, into
 * immutable records held in the static dataMap by id. A GetDataById miss triggers AddData, which
 * selects that one id and caches it; a hit never touches the database. The GetDataByQuery
 * overloads forward filters, optional ordering and an optional start/count slice to SelectWhere,
 * let readData collect and cache the rows, and log their arguments when the result is empty.
 * LoadAllData discards the cache and reads every row, and UnLoadAllData only discards it. Each
 * read path calls Close on staticDBA once its rows are consumed.
 */
using UnityEngine;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System;
//装备效果表操作类
namespace  Seed {
	class s_equip_effect_info
	{
		const string tableName = "s_equip_effect_info";
		//数据对象
	 	public class s_equip_effect_info_data {
				//获取对应key的信息
		public readonly int id;
		public readonly int type;
		public readonly int parameter1;
		public readonly int type_declare;
		public readonly int profession;
		public readonly int parameter;
		public readonly int declare;
		public readonly string icon;
		public readonly int feetType;
		
		/// <summary>
		/// The nine constructor arguments go into readonly fields, so a cached record is fixed once
		/// built and shared by every caller.
		/// </summary>
		public 	s_equip_effect_info_data(int id,int type,int parameter1,int type_declare,int profession,int parameter,int declare,string icon,int feetType){
			this.id=id;
			this.type=type;
			this.parameter1=parameter1;
			this.type_declare=type_declare;
			this.profession=profession;
			this.parameter=parameter;
			this.declare=declare;
			this.icon=icon;
			this.feetType=feetType;
		}
	
	 	}
		//数据字典，用于存储已加载过的信息，避免重复加载
		public static Dictionary<int, s_equip_effect_info_data> dataMap = new Dictionary<int, s_equip_effect_info_data> ();

		public static int GetDataCount()
	   {
		        // The row total comes from the database and stays the same whether dataMap is
		        // empty or full.
		        int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
				return count;
		}
		public static int GetDataCount(string[] col, string[] op, string[] value)
        {
		        // Filters use parallel arrays, the form AddData uses for its single id condition:
		        // column, operator and string value at matching indexes.
		        int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
				return count;
		}
		//仅加载一条数据
		static bool AddData(int idParm){
			//查询语句
			string value = Convert.ToString (idParm);
			// With idParm 3 the select condition becomes id = "3"; the value is passed as text
			// like every other filter value.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},new string[]{"id"},new string[]{"="},new string[]{value});
			//如果没找到则返回false
			if (!reader.Read ()) {
				// A miss is not cached, so asking GetDataById for the same absent id repeats this
				// query each time.
				return false;
			}
			//把找到的数据加入字典
			s_equip_effect_info_data data = gen_item(reader);
			// Only the first row is taken, and no duplicate can occur because GetDataById verified
			// the id was absent.
			dataMap.Add (data.id, data);
			App.game.dataBaseMgr.staticDBA.Close ();
			return true;
		}

		//供外部调用，根据key获取val
		public static s_equip_effect_info_data GetDataById(int id){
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
		static List<s_equip_effect_info_data> readData(SqliteDataReader reader){
			List<s_equip_effect_info_data> v = new List<s_equip_effect_info_data> ();
			while (reader.Read()) {
				s_equip_effect_info_data data = gen_item(reader);
				// A previously cached id is left untouched, so dataMap may hold an older object
				// than the one placed in the returned list.
				if (!dataMap.ContainsKey(data.id)) {
					dataMap.Add(data.id, data);
				}
				v.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close ();
			return v;
		}
		
		//读取符合条件的数据
		public static List<s_equip_effect_info_data> GetDataByQuery(string[] col,string[] op,string[] value) {
			//数据查询
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},col,op,value);	
			List<s_equip_effect_info_data> v = readData(reader);
			// When nothing matches, the query arguments are logged; the caller still receives an
			// empty list, never null.
			if(v.Count == 0)
			{
				Debuger.Log("tableName:s_equip_effect_info  col:"+col+"  op:"+op+"  value:"+value);
			}
			return v;
		}
		//读取符合条件的数据
		public static List<s_equip_effect_info_data> GetDataByQuery(string[] col,string[] op,string[] value,string[] orderItem, string[] orderOp) {
			//数据查询
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},col,op,value,orderItem,orderOp);	
			List<s_equip_effect_info_data> v = readData(reader);
			if(v.Count == 0)
			{
				Debuger.Log("tableName:s_equip_effect_info  col:"+col+"  op:"+op+"  value:"+value+"  orderItem:"+orderItem+"  orderOp:"+orderOp);
			}
			return v;
		}
		public static List<s_equip_effect_info_data> GetDataByQuery(string[] col,string[] op,string[] value,int start,int count) {//start开始增加的下标，count读取的条数
			//数据查询
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},col,op,value,start,count);	
			// Only rows within the requested start/count window pass through readData and get
			// cached.
			List<s_equip_effect_info_data> v = readData(reader);
			if(v.Count == 0)
			{
				Debuger.Log("tableName:s_equip_effect_info  col:"+col+"  op:"+op+"  value:"+value+"  start:"+start+"  count:"+count);
			}
			return v;
		}
		public static List<s_equip_effect_info_data> GetDataByQuery(string[] col,string[] op,string[] value,string[] orderItem, string[] orderOp,int start,int count) {//start开始增加的下标，count读取的条数
			//数据查询
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},col,op,value,orderItem,orderOp,start,count);	
			List<s_equip_effect_info_data> v = readData(reader);
			// Every overload logs the exact arguments it sent, including ordering and window, so
			// an empty result can be traced to its query.
			if(v.Count == 0)
			{
				Debuger.Log("tableName:s_equip_effect_info  col:"+col+"  op:"+op+"  value:"+value+"  orderItem:"+orderItem+"  orderOp:"+orderOp+"  start:"+start+"  count:"+count);
			}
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
				s_equip_effect_info_data data = gen_item(reader);
				// With the cache freshly cleared, Add throws only if the table repeats an id.
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close ();
		}
	
		//数据生成器
		static s_equip_effect_info_data gen_item(SqliteDataReader dataReader){
			//属性定义
		int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
		int type = dataReader.GetInt32(dataReader.GetOrdinal("type"));
		// Columns are looked up by name via GetOrdinal, so table column order is irrelevant, but
		// each must exist and hold the type its getter expects.
		int parameter1 = dataReader.GetInt32(dataReader.GetOrdinal("parameter1"));
		int type_declare = dataReader.GetInt32(dataReader.GetOrdinal("type_declare"));
		int profession = dataReader.GetInt32(dataReader.GetOrdinal("profession"));
		int parameter = dataReader.GetInt32(dataReader.GetOrdinal("parameter"));
		int declare = dataReader.GetInt32(dataReader.GetOrdinal("declare"));
		string icon = dataReader.GetString(dataReader.GetOrdinal("icon"));
		int feetType = dataReader.GetInt32(dataReader.GetOrdinal("feetType"));
		
			//生成数据类
			s_equip_effect_info_data result = new 
				s_equip_effect_info_data(
				id,type,parameter1,type_declare,profession,parameter,declare,icon,feetType			);
			return result;
		}

		//卸载数据
		public static void UnLoadAllData(){
			// Later lookups then reload records from the database, either lazily by id or all at
			// once through LoadAllData.
			dataMap.Clear ();
		}
	
	}
}
