/*
 * Caches rows of the s_privileged_info table as read-only records keyed by id, reading through the
 * shared staticDBA of App.game.dataBaseMgr. Lookups by id go to the database only when the id is
 * not cached. The filtered query overloads return matches and add any new ids to dataMap.
 * LoadAllData empties the cache and reloads the full table.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed{
	class s_privileged_info{
		private const string tableName = "s_privileged_info";
		public s_privileged_info(){
		}
		/// <summary>
		/// Public static map keyed by id. Records in it are immutable, but any caller can add or
		/// remove entries.
		/// </summary>
		public static Dictionary<int, s_privileged_info_data> dataMap = new Dictionary<int, s_privileged_info_data>();

		public static int GetDataCount(){
			int result = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return result;
		}
		/// <summary>
		/// Counts matching rows in the database. The col, op and value arrays describe the filter
		/// as matching entries, as AddData does with {"id"}, {"="}, {"7"}.
		/// </summary>
		public static int GetDataCount(string[] col,string[] op,string[] value){
			int result = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName,col,op,value);
			return result;
		}

		/// <summary>
		/// Converts the id to text for the filter, reads at most the first matching row, and caches
		/// it. Returns false when the select yields nothing.
		/// </summary>
		private static bool AddData(int idParm){
			string id_str = System.Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},new string[]{"id"},new string[]{"="},new string[]{id_str});
			if (!reader.Read())
				return false;
			s_privileged_info_data newItem = gen_item(reader);
			dataMap.Add(newItem.id,newItem);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}

		/// <summary>
		/// The lookup order is cache first, then a single-row query. Only a failed query produces
		/// the log entry and the null result.
		/// </summary>
		public static s_privileged_info_data GetDataById(int id){
			if(!dataMap.ContainsKey(id) && !AddData(id)){
				Debuger.Log("this id cant be found: "+id);
				return null;
			}
			return dataMap[id];
		}
		/// <summary>
		/// Every returned row becomes a new record, but the map keeps whichever record arrived
		/// first for an id. Repeated ids in one result therefore do not make Add throw.
		/// </summary>
		private static List<s_privileged_info_data> readData(SqliteDataReader reader){
			List<s_privileged_info_data> result = new List<s_privileged_info_data>();
			while(reader.Read()){
				s_privileged_info_data data = gen_item(reader);
				if(!dataMap.ContainsKey(data.id)){
					dataMap.Add(data.id,data);
				}
				result.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return result;
		}

		public static List<s_privileged_info_data> GetDataByQuery(string[] col, string[] op, string[] value){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},col,op,value);
			List<s_privileged_info_data> result = readData(reader);
			return result;
		}
		public static List<s_privileged_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},col,op,value,orderItem,orderOp);
			List<s_privileged_info_data> result = readData(reader);
			return result;
		}

		public static List<s_privileged_info_data> GetDataByQuery(string[] col, string[] op, string[] value,int start, int count){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},col,op,value,start,count);
			List<s_privileged_info_data> result = readData(reader);
			return result;
		}
		/// <summary>
		/// Passes the ordering lists and the start and count values through unchanged, then reads
		/// and caches the results like the other overloads.
		/// </summary>
		public static List<s_privileged_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},col,op,value,orderItem,orderOp,start,count);
			List<s_privileged_info_data> result = readData(reader);
			return result;
		}

		/// <summary>
		/// Clears the cache first, so the map matches the table after the loop. Add throws if two
		/// rows share an id.
		/// </summary>
		public static void LoadAllData(){
			UnLoadAllData();
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while(reader.Read()){
				s_privileged_info_data newItem = gen_item(reader);
				dataMap.Add(newItem.id,newItem);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

		/// <summary>
		/// Reads text as a string and every other column as a 32-bit integer, each looked up by
		/// column name, and passes them to the constructor in that order.
		/// </summary>
		private static s_privileged_info_data gen_item(SqliteDataReader dataReader){
			int f_id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int f_buyid = dataReader.GetInt32(dataReader.GetOrdinal("buyid"));
			int f_time = dataReader.GetInt32(dataReader.GetOrdinal("time"));
			int f_text_top = dataReader.GetInt32(dataReader.GetOrdinal("text_top"));
			string f_text = dataReader.GetString(dataReader.GetOrdinal("text"));
			int f_day_yuanbao = dataReader.GetInt32(dataReader.GetOrdinal("day_yuanbao"));
			int f_title = dataReader.GetInt32(dataReader.GetOrdinal("title"));
			return new s_privileged_info_data(f_id,f_buyid,f_time,f_text_top,f_text,f_day_yuanbao,f_title);
		}

		public static void UnLoadAllData(){			dataMap.Clear();		}
		/// <summary>
		/// Immutable record for one row. Fields are readonly and set only by the constructor.
		/// </summary>
		public class s_privileged_info_data{
			public readonly int id;
			public readonly int buyid;
			public readonly int time;
			public readonly int text_top;
			public readonly string text;
			public readonly int day_yuanbao;
			public readonly int title;
			public s_privileged_info_data(int id, int buyid, int time, int text_top, string text, int day_yuanbao, int title){
				this.id = id;
				this.buyid = buyid;
				this.time = time;
				this.text_top = text_top;
				this.text = text;
				this.day_yuanbao = day_yuanbao;
				this.title = title;
			}
		}
	}
}
