/*
 * Reads rows of the s_pos_Attribute_info table through App.game.dataBaseMgr.staticDBA and caches
 * them as read-only records in the static dataMap, keyed by id. GetDataById fills the cache one
 * row at a time on a miss. The GetDataByQuery overloads return their matches and also cache any
 * ids not seen yet. LoadAllData clears the cache and then refills it with the whole table. Rows
 * become records only through gen_item, and counts come from the database, not from the cache.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed{
	class s_pos_Attribute_info{
		private const string tableName = "s_pos_Attribute_info";
		public s_pos_Attribute_info(){
		}
		/// <summary>
		/// Shared by every caller because it is public and static. It starts empty, is filled by
		/// GetDataById, GetDataByQuery and LoadAllData, and is emptied by UnLoadAllData.
		/// </summary>
		public static Dictionary<int, s_pos_Attribute_info_data> dataMap = new Dictionary<int, s_pos_Attribute_info_data>();

		public static int GetDataCount(){
			int result = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return result;
		}
		/// <summary>
		/// The filter is given as matching entries in col, op and value, in the same form AddData
		/// uses for its id lookup, for example {"id"}, {"="}, {"5"}.
		/// </summary>
		public static int GetDataCount(string[] col,string[] op,string[] value){
			int result = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName,col,op,value);
			return result;
		}

		/// <summary>
		/// Returns false when no row has this id. The record is stored under the id read back from
		/// the row. The caller must first check that the id is not cached, because Dictionary.Add
		/// throws on a key that is already present.
		/// </summary>
		private static bool AddData(int idParm){
			string id_str = System.Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},new string[]{"id"},new string[]{"="},new string[]{id_str});
			if (!reader.Read())
				return false;
			s_pos_Attribute_info_data newItem = gen_item(reader);
			dataMap.Add(newItem.id,newItem);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}

		/// <summary>
		/// Example: the first GetDataById(5) misses the cache, AddData(5) selects id = 5 and caches
		/// the row, and later calls for 5 are answered from dataMap alone. An id with no row is
		/// logged and returns null, and it is queried again on every later call.
		/// </summary>
		public static s_pos_Attribute_info_data GetDataById(int id){
			if(!dataMap.ContainsKey(id) && !AddData(id)){
				Debuger.Log("this id cant be found: "+id);
				return null;
			}
			return dataMap[id];
		}
		/// <summary>
		/// Returns records in the order the reader yields them. A row whose id is already cached
		/// leaves the cached record in place, so the returned list can hold a newer object than
		/// dataMap holds for the same id.
		/// </summary>
		private static List<s_pos_Attribute_info_data> readData(SqliteDataReader reader){
			List<s_pos_Attribute_info_data> result = new List<s_pos_Attribute_info_data>();
			while(reader.Read()){
				s_pos_Attribute_info_data data = gen_item(reader);
				if(!dataMap.ContainsKey(data.id)){
					dataMap.Add(data.id,data);
				}
				result.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return result;
		}

		public static List<s_pos_Attribute_info_data> GetDataByQuery(string[] col, string[] op, string[] value){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},col,op,value);
			List<s_pos_Attribute_info_data> result = readData(reader);
			return result;
		}
		public static List<s_pos_Attribute_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},col,op,value,orderItem,orderOp);
			List<s_pos_Attribute_info_data> result = readData(reader);
			return result;
		}

		public static List<s_pos_Attribute_info_data> GetDataByQuery(string[] col, string[] op, string[] value,int start, int count){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},col,op,value,start,count);
			List<s_pos_Attribute_info_data> result = readData(reader);
			return result;
		}
		public static List<s_pos_Attribute_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},col,op,value,orderItem,orderOp,start,count);
			List<s_pos_Attribute_info_data> result = readData(reader);
			return result;
		}

		/// <summary>
		/// Clearing first makes a reload replace the cache instead of mixing old and new records.
		/// Unlike readData, it calls Add with no check, so two rows with the same id make it throw.
		/// </summary>
		public static void LoadAllData(){
			UnLoadAllData();
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while(reader.Read()){
				s_pos_Attribute_info_data newItem = gen_item(reader);
				dataMap.Add(newItem.id,newItem);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

		/// <summary>
		/// Looks each column up by name with GetOrdinal, so the column order in the table does not
		/// matter. Every name listed here must exist and hold the type read for it.
		/// </summary>
		private static s_pos_Attribute_info_data gen_item(SqliteDataReader dataReader){
			int f_id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int f_pageid = dataReader.GetInt32(dataReader.GetOrdinal("pageid"));
			int f_aptitude = dataReader.GetInt32(dataReader.GetOrdinal("aptitude"));
			string f_image = dataReader.GetString(dataReader.GetOrdinal("image"));
			string f_page_type = dataReader.GetString(dataReader.GetOrdinal("page_type"));
			int f_quality = dataReader.GetInt32(dataReader.GetOrdinal("quality"));
			int f_attributeid = dataReader.GetInt32(dataReader.GetOrdinal("attributeid"));
			int f_value = dataReader.GetInt32(dataReader.GetOrdinal("value"));
			int f_addition = dataReader.GetInt32(dataReader.GetOrdinal("addition"));
			string f_moneytype = dataReader.GetString(dataReader.GetOrdinal("moneytype"));
			string f_itemid = dataReader.GetString(dataReader.GetOrdinal("itemid"));
			string f_itemnumber = dataReader.GetString(dataReader.GetOrdinal("itemnumber"));
			return new s_pos_Attribute_info_data(f_id,f_pageid,f_aptitude,f_image,f_page_type,f_quality,f_attributeid,f_value,f_addition,f_moneytype,f_itemid,f_itemnumber);
		}

		public static void UnLoadAllData(){			dataMap.Clear();		}
		public class s_pos_Attribute_info_data{
			public readonly int id;
			public readonly int pageid;
			public readonly int aptitude;
			public readonly string image;
			public readonly string page_type;
			public readonly int quality;
			public readonly int attributeid;
			public readonly int value;
			public readonly int addition;
			public readonly string moneytype;
			public readonly string itemid;
			public readonly string itemnumber;
			public s_pos_Attribute_info_data(int id, int pageid, int aptitude, string image, string page_type, int quality, int attributeid, int value, int addition, string moneytype, string itemid, string itemnumber){
				this.id = id;
				this.pageid = pageid;
				this.aptitude = aptitude;
				this.image = image;
				this.page_type = page_type;
				this.quality = quality;
				this.attributeid = attributeid;
				this.value = value;
				this.addition = addition;
				this.moneytype = moneytype;
				this.itemid = itemid;
				this.itemnumber = itemnumber;
			}
		}
	}
}
