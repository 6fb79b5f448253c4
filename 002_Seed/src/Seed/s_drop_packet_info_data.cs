/*
 * Loads rows of the s_drop_packet_info table, whose columns after the integer id are all text,
 * into immutable records held in the static dataMap by id. GetDataById answers from the cache and,
 * on a miss, has AddData select that one id and store it. The GetDataByQuery overloads pass caller
 * filters, optional ordering and an optional start/count slice to SelectWhere, then hand the
 * reader to readData, which both returns the rows and caches unseen ids. LoadAllData replaces the
 * whole cache with the full table, and UnLoadAllData only clears it.
 */
using UnityEngine;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System;
//掉落列表表操作类
namespace  Seed {
	class s_drop_packet_info
	{
		const string tableName = "s_drop_packet_info";
		//数据对象
	 	public class s_drop_packet_info_data {
				//获取对应key的信息
		public readonly int id;
		public readonly string packet;
		public readonly string hzdropout;
		public readonly string hldropout;
		public readonly string tzdropout;
		public readonly string kndropout;
		
		/// <summary>
		/// A record is filled once here from gen_item's values; its readonly fields keep the cached
		/// instance fixed for every caller that receives it.
		/// </summary>
		public 	s_drop_packet_info_data(int id,string packet,string hzdropout,string hldropout,string tzdropout,string kndropout){
			this.id=id;
			this.packet=packet;
			this.hzdropout=hzdropout;
			this.hldropout=hldropout;
			this.tzdropout=tzdropout;
			this.kndropout=kndropout;
		}
	
	 	}
		//数据字典，用于存储已加载过的信息，避免重复加载
		public static Dictionary<int, s_drop_packet_info_data> dataMap = new Dictionary<int, s_drop_packet_info_data> ();

		public static int GetDataCount()
	   {
		        int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
				return count;
		}
		public static int GetDataCount(string[] col, string[] op, string[] value)
        {
		        // The filter arrays follow the shape AddData uses for its id lookup: a column
		        // name, an operator and a value string at matching positions.
		        int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
				return count;
		}
		//仅加载一条数据
		static bool AddData(int idParm){
			//查询语句
			string value = Convert.ToString (idParm);
			// For idParm 42 this runs a select with the single condition id = "42".
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},new string[]{"id"},new string[]{"="},new string[]{value});
			//如果没找到则返回false
			if (!reader.Read ()) {
				// On a miss GetDataById logs the id and returns null; no placeholder is stored, so
				// the next call searches again.
				return false;
			}
			//把找到的数据加入字典
			s_drop_packet_info_data data = gen_item(reader);
			// Add is safe from duplicates here only because the caller checked ContainsKey first.
			dataMap.Add (data.id, data);
			// Close follows the first Read, so any further rows with the same id are ignored.
			App.game.dataBaseMgr.staticDBA.Close ();
			return true;
		}

		//供外部调用，根据key获取val
		public static s_drop_packet_info_data GetDataById(int id){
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
		static List<s_drop_packet_info_data> readData(SqliteDataReader reader){
			List<s_drop_packet_info_data> v = new List<s_drop_packet_info_data> ();
			while (reader.Read()) {
				s_drop_packet_info_data data = gen_item(reader);
				// If a query returns an id that is already cached, dataMap keeps the earlier
				// object and only the list gets the new one.
				if (!dataMap.ContainsKey(data.id)) {
					dataMap.Add(data.id, data);
				}
				v.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close ();
			return v;
		}
		
		//读取符合条件的数据
		public static List<s_drop_packet_info_data> GetDataByQuery(string[] col,string[] op,string[] value) {
			//数据查询
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},col,op,value);	
			// An empty match yields an empty list, never null.
			List<s_drop_packet_info_data> v = readData(reader);
			return v;
		}
		//读取符合条件的数据
		public static List<s_drop_packet_info_data> GetDataByQuery(string[] col,string[] op,string[] value,string[] orderItem, string[] orderOp) {
			//数据查询
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},col,op,value,orderItem,orderOp);	
			List<s_drop_packet_info_data> v = readData(reader);
			return v;
		}
		public static List<s_drop_packet_info_data> GetDataByQuery(string[] col,string[] op,string[] value,int start,int count) {//start开始增加的下标，count读取的条数
			//数据查询
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},col,op,value,start,count);	
			// Only rows inside the requested slice reach readData, so only those are added to the
			// cache.
			List<s_drop_packet_info_data> v = readData(reader);
			return v;
		}
		public static List<s_drop_packet_info_data> GetDataByQuery(string[] col,string[] op,string[] value,string[] orderItem, string[] orderOp,int start,int count) {//start开始增加的下标，count读取的条数
			//数据查询
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName,new string[]{"*"},col,op,value,orderItem,orderOp,start,count);	
			List<s_drop_packet_info_data> v = readData(reader);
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
				s_drop_packet_info_data data = gen_item(reader);
				// Dictionary.Add throws if the table repeats an id, since the cache was emptied
				// beforehand.
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close ();
		}
	
		//数据生成器
		static s_drop_packet_info_data gen_item(SqliteDataReader dataReader){
			//属性定义
		int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
		// Each text column is read with GetString by column name, so the table's column order does
		// not matter.
		string packet = dataReader.GetString(dataReader.GetOrdinal("packet"));
		string hzdropout = dataReader.GetString(dataReader.GetOrdinal("hzdropout"));
		string hldropout = dataReader.GetString(dataReader.GetOrdinal("hldropout"));
		string tzdropout = dataReader.GetString(dataReader.GetOrdinal("tzdropout"));
		string kndropout = dataReader.GetString(dataReader.GetOrdinal("kndropout"));
		
			//生成数据类
			s_drop_packet_info_data result = new 
				s_drop_packet_info_data(
				id,packet,hzdropout,hldropout,tzdropout,kndropout			);
			return result;
		}

		//卸载数据
		public static void UnLoadAllData(){
			dataMap.Clear ();
		}
	
	}
}
