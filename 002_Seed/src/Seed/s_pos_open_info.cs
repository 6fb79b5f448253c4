/*
 * Caches rows of the s_pos_open_info table as read-only records in the static dataMap, keyed by
 * id, reading through the shared staticDBA. GetDataById loads a single row on a cache miss, the
 * GetDataByQuery overloads run filtered selects and cache new ids from the result, and LoadAllData
 * replaces the whole cache with the full table. Every row is turned into a record by gen_item.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed{
	class s_pos_open_info{
		private const string tableName = "s_pos_open_info";
		public s_pos_open_info(){
		}
		public static Dictionary<int, s_pos_open_info_data> dataMap = new Dictionary<int, s_pos_open_info_data>();

		/// <summary>
		/// Counts the rows in the table itself, so the result is the same whether or not dataMap
		/// has been filled.
		/// </summary>
		public static int GetDataCount(){
			int result = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return result;
		}
		public static int GetDataCount(string[] col,string[] op,string[] value){
			int result = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName,col,op,value);
			return result;
		}

		/// <summary>
		/// Converts the id to a string because SelectWhere takes string filter values. It returns
		/// false when no row matches. It is called only after GetDataById has found the id missing,
		/// which keeps Add from meeting a duplicate key.
		/// </summary>
		private static bool AddData(int idParm){
			string id_str = System.Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},new string[]{"id"},new string[]{"="},new string[]{id_str});
			if (!reader.Read())
				return false;
			s_pos_open_info_data newItem = gen_item(reader);
			dataMap.Add(newItem.id,newItem);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}

		/// <summary>
		/// The short-circuit runs AddData only when the id is not cached. A miss with no matching
		/// row is logged and gives null, so callers must handle null. A miss with a matching row
		/// returns the record that was just cached.
		/// </summary>
		public static s_pos_open_info_data GetDataById(int id){
			if(!dataMap.ContainsKey(id) && !AddData(id)){
				Debuger.Log("this id cant be found: "+id);
				return null;
			}
			return dataMap[id];
		}
		/// <summary>
		/// The ContainsKey guard keeps ids that are already cached, or repeated within the result,
		/// from making Add throw. Every row still goes into the returned list, in reader order.
		/// </summary>
		private static List<s_pos_open_info_data> readData(SqliteDataReader reader){
			List<s_pos_open_info_data> result = new List<s_pos_open_info_data>();
			while(reader.Read()){
				s_pos_open_info_data data = gen_item(reader);
				if(!dataMap.ContainsKey(data.id)){
					dataMap.Add(data.id,data);
				}
				result.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return result;
		}

		public static List<s_pos_open_info_data> GetDataByQuery(string[] col, string[] op, string[] value){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},col,op,value);
			List<s_pos_open_info_data> result = readData(reader);
			return result;
		}
		public static List<s_pos_open_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},col,op,value,orderItem,orderOp);
			List<s_pos_open_info_data> result = readData(reader);
			return result;
		}

		public static List<s_pos_open_info_data> GetDataByQuery(string[] col, string[] op, string[] value,int start, int count){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},col,op,value,start,count);
			List<s_pos_open_info_data> result = readData(reader);
			return result;
		}
		public static List<s_pos_open_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},col,op,value,orderItem,orderOp,start,count);
			List<s_pos_open_info_data> result = readData(reader);
			return result;
		}

		/// <summary>
		/// UnLoadAllData runs first, so after a reload dataMap holds exactly the table's rows. A
		/// duplicate id in the table makes Add throw partway through the load.
		/// </summary>
		public static void LoadAllData(){
			UnLoadAllData();
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while(reader.Read()){
				s_pos_open_info_data newItem = gen_item(reader);
				dataMap.Add(newItem.id,newItem);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

		/// <summary>
		/// Reads by column name: pageid, pagetext and level as integers, and the three puk columns
		/// as strings, in the order the record constructor takes them.
		/// </summary>
		private static s_pos_open_info_data gen_item(SqliteDataReader dataReader){
			int f_id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int f_pageid = dataReader.GetInt32(dataReader.GetOrdinal("pageid"));
			int f_pagetext = dataReader.GetInt32(dataReader.GetOrdinal("pagetext"));
			int f_level = dataReader.GetInt32(dataReader.GetOrdinal("level"));
			string f_pukmoneytype = dataReader.GetString(dataReader.GetOrdinal("pukmoneytype"));
			string f_pukitemnumber = dataReader.GetString(dataReader.GetOrdinal("pukitemnumber"));
			string f_pukmoneynumber = dataReader.GetString(dataReader.GetOrdinal("pukmoneynumber"));
			return new s_pos_open_info_data(f_id,f_pageid,f_pagetext,f_level,f_pukmoneytype,f_pukitemnumber,f_pukmoneynumber);
		}

		/// <summary>
		/// Clears only the cache. Later lookups go back to the database.
		/// </summary>
		public static void UnLoadAllData(){			dataMap.Clear();		}
		/// <summary>
		/// One row as a record: each readonly field holds one column and is set once by the
		/// constructor.
		/// </summary>
		public class s_pos_open_info_data{
			public readonly int id;
			public readonly int pageid;
			public readonly int pagetext;
			public readonly int level;
			public readonly string pukmoneytype;
			public readonly string pukitemnumber;
			public readonly string pukmoneynumber;
			public s_pos_open_info_data(int id, int pageid, int pagetext, int level, string pukmoneytype, string pukitemnumber, string pukmoneynumber){
				this.id = id;
				this.pageid = pageid;
				this.pagetext = pagetext;
				this.level = level;
				this.pukmoneytype = pukmoneytype;
				this.pukitemnumber = pukitemnumber;
				this.pukmoneynumber = pukmoneynumber;
			}
		}
	}
}
