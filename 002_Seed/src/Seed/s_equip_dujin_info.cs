/*
 * Reads the s_equip_dujin_info table into immutable records with seven integer and three string
 * columns and caches them in the static dataMap keyed by id. GetDataById serves cached records
 * and, for an unseen id, has AddData select and store that row. The GetDataByQuery overloads
 * forward filters, optional ordering and an optional start/count slice to SelectWhere and pass the
 * reader to readData, which returns all matches and caches new ids. Unlike plain lookups, each
 * GetDataByQuery overload logs its arguments when nothing matches but still returns the empty
 * list. LoadAllData rebuilds the whole cache from the full table, and UnLoadAllData empties it.
 */
using UnityEngine;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System;
//装备渡劫表操作类
namespace  Seed {
	class s_equip_dujin_info
	{
		const string tableName = "s_equip_dujin_info";
		//数据对象
	 	public class s_equip_dujin_info_data {
				//获取对应key的信息
		public readonly int id;
		public readonly int level;
		public readonly int profession;
		public readonly int part;
		public readonly int image;
		public readonly int target;
		public readonly int percentage;
		public readonly string type;
		public readonly string item;
		public readonly string value;
		
		/// <summary>
		/// Ten values are stored once in readonly fields, so the record cached in dataMap cannot be
		/// altered by any caller that receives it.
		/// </summary>
		public 	s_equip_dujin_info_data(int id,int level,int profession,int part,int image,int target,int percentage,string type,string item,string value){
			this.id=id;
			this.level=level;
			this.profession=profession;
			this.part=part;
			this.image=image;
			this.target=target;
			this.percentage=percentage;
			this.type=type;
			this.item=item;
			this.value=value;
		}
	
	 	}
		//数据字典，用于存储已加载过的信息，避免重复加载
		public static Dictionary<int, s_equip_dujin_info_data> dataMap = new Dictionary<int, s_equip_dujin_info_data> ();

		public static int GetDataCount()
	   {
		        // The count comes from the table, not from dataMap, so it does not depend on what
		        // has been loaded.
		        int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
				return count;
		}
		public static int GetDataCount(string[] col, string[] op, string[] value)
        {
		        // Conditions are given as parallel arrays, in the same form AddData builds for its
		        // id lookup: column, operator, string value.
		        int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
				return count;
		}
		//仅加载一条数据
		static bool AddData(int idParm){
			//查询语句
			string value = Convert.ToString (idParm);
			// For idParm 12 this selects with the one condition id = "12", the number turned into
			// text because filter values are strings.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},new string[]{"id"},new string[]{"="},new string[]{value});
			//如果没找到则返回false
			if (!reader.Read ()) {
				// Returning false makes GetDataById log the id and return null; the miss is not
				// remembered, so it is queried again next time.
				return false;
			}
			//把找到的数据加入字典
			s_equip_dujin_info_data data = gen_item(reader);
			// Only the first row is kept; the id cannot already be cached because GetDataById
			// checked ContainsKey before calling.
			dataMap.Add (data.id, data);
			App.game.dataBaseMgr.staticDBA.Close ();
			return true;
		}

		//供外部调用，根据key获取val
		public static s_equip_dujin_info_data GetDataById(int id){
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
		static List<s_equip_dujin_info_data> readData(SqliteDataReader reader){
			List<s_equip_dujin_info_data> v = new List<s_equip_dujin_info_data> ();
			while (reader.Read()) {
				s_equip_dujin_info_data data = gen_item(reader);
				// An id that is already cached keeps its existing object in dataMap, while the
				// list receives the newly read copy.
				if (!dataMap.ContainsKey(data.id)) {
					dataMap.Add(data.id, data);
				}
				v.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close ();
			return v;
		}
		
		//读取符合条件的数据
		public static List<s_equip_dujin_info_data> GetDataByQuery(string[] col,string[] op,string[] value) {
			//数据查询
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},col,op,value);	
			List<s_equip_dujin_info_data> v = readData(reader);
			// An empty result is logged with the query arguments, and the empty list is still
			// returned rather than null.
			if(v.Count == 0)
			{
				Debuger.Log("tableName:s_equip_dujin_info  col:"+col+"  op:"+op+"  value:"+value);
			}
			return v;
		}
		//读取符合条件的数据
		public static List<s_equip_dujin_info_data> GetDataByQuery(string[] col,string[] op,string[] value,string[] orderItem, string[] orderOp) {
			//数据查询
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},col,op,value,orderItem,orderOp);	
			List<s_equip_dujin_info_data> v = readData(reader);
			if(v.Count == 0)
			{
				Debuger.Log("tableName:s_equip_dujin_info  col:"+col+"  op:"+op+"  value:"+value+"  orderItem:"+orderItem+"  orderOp:"+orderOp);
			}
			return v;
		}
		public static List<s_equip_dujin_info_data> GetDataByQuery(string[] col,string[] op,string[] value,int start,int count) {//start开始增加的下标，count读取的条数
			//数据查询
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},col,op,value,start,count);	
			// Only rows inside the start/count window are read, so only they enter the cache.
			List<s_equip_dujin_info_data> v = readData(reader);
			if(v.Count == 0)
			{
				Debuger.Log("tableName:s_equip_dujin_info  col:"+col+"  op:"+op+"  value:"+value+"  start:"+start+"  count:"+count);
			}
			return v;
		}
		public static List<s_equip_dujin_info_data> GetDataByQuery(string[] col,string[] op,string[] value,string[] orderItem, string[] orderOp,int start,int count) {//start开始增加的下标，count读取的条数
			//数据查询
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},col,op,value,orderItem,orderOp,start,count);	
			List<s_equip_dujin_info_data> v = readData(reader);
			// Each overload logs the full set of arguments it forwarded, so the message shows
			// which ordering and window produced no rows.
			if(v.Count == 0)
			{
				Debuger.Log("tableName:s_equip_dujin_info  col:"+col+"  op:"+op+"  value:"+value+"  orderItem:"+orderItem+"  orderOp:"+orderOp+"  start:"+start+"  count:"+count);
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
				s_equip_dujin_info_data data = gen_item(reader);
				// Since the cache was just emptied, Add throws only when the table itself contains
				// an id twice.
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close ();
		}
	
		//数据生成器
		static s_equip_dujin_info_data gen_item(SqliteDataReader dataReader){
			//属性定义
		int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
		// Each column is read by name through GetOrdinal, so column order in the table does not
		// matter, but every named column must be present.
		int level = dataReader.GetInt32(dataReader.GetOrdinal("level"));
		int profession = dataReader.GetInt32(dataReader.GetOrdinal("profession"));
		int part = dataReader.GetInt32(dataReader.GetOrdinal("part"));
		int image = dataReader.GetInt32(dataReader.GetOrdinal("image"));
		int target = dataReader.GetInt32(dataReader.GetOrdinal("target"));
		int percentage = dataReader.GetInt32(dataReader.GetOrdinal("percentage"));
		string type = dataReader.GetString(dataReader.GetOrdinal("type"));
		string item = dataReader.GetString(dataReader.GetOrdinal("item"));
		string value = dataReader.GetString(dataReader.GetOrdinal("value"));
		
			//生成数据类
			s_equip_dujin_info_data result = new 
				s_equip_dujin_info_data(
				id,level,profession,part,image,target,percentage,type,item,value			);
			return result;
		}

		//卸载数据
		public static void UnLoadAllData(){
			// Afterwards records come back one by one through GetDataById or all at once through
			// LoadAllData.
			dataMap.Clear ();
		}
	
	}
}
