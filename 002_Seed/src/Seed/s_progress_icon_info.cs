/*
 * Caches rows of the s_progress_icon_info table, each an id, type, icon, text and properties_text,
 * as read-only records in the static dataMap through the shared staticDBA. GetDataById loads a
 * single row on a miss, the GetDataByQuery overloads cache the new ids they read, and LoadAllData
 * refills the whole cache after clearing it.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed{
	class s_progress_icon_info{
		private const string tableName = "s_progress_icon_info";
		public s_progress_icon_info(){
		}
		/// <summary>
		/// Holds at most one record per id, whether it was filled lazily by lookups and queries or
		/// fully by LoadAllData.
		/// </summary>
		public static Dictionary<int, s_progress_icon_info_data> dataMap = new Dictionary<int, s_progress_icon_info_data>();

		public static int GetDataCount(){
			int result = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return result;
		}
		public static int GetDataCount(string[] col,string[] op,string[] value){
			int result = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName,col,op,value);
			return result;
		}

		/// <summary>
		/// Selects all columns where id equals the given value. It reads only the first row and
		/// caches it under that row's id. Returns false when nothing matches.
		/// </summary>
		private static bool AddData(int idParm){
			string id_str = System.Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},new string[]{"id"},new string[]{"="},new string[]{id_str});
			if (!reader.Read())
				return false;
			s_progress_icon_info_data newItem = gen_item(reader);
			dataMap.Add(newItem.id,newItem);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}

		/// <summary>
		/// Returns the cached record when present. Otherwise it tries AddData, and it logs and
		/// returns null when the table has no such id.
		/// </summary>
		public static s_progress_icon_info_data GetDataById(int id){
			if(!dataMap.ContainsKey(id) && !AddData(id)){
				Debuger.Log("this id cant be found: "+id);
				return null;
			}
			return dataMap[id];
		}
		/// <summary>
		/// Builds one record per row in reader order. The record is added to dataMap only if its id
		/// is not there yet, so an existing entry is never replaced by a query.
		/// </summary>
		private static List<s_progress_icon_info_data> readData(SqliteDataReader reader){
			List<s_progress_icon_info_data> result = new List<s_progress_icon_info_data>();
			while(reader.Read()){
				s_progress_icon_info_data data = gen_item(reader);
				if(!dataMap.ContainsKey(data.id)){
					dataMap.Add(data.id,data);
				}
				result.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return result;
		}

		public static List<s_progress_icon_info_data> GetDataByQuery(string[] col, string[] op, string[] value){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},col,op,value);
			List<s_progress_icon_info_data> result = readData(reader);
			return result;
		}
		public static List<s_progress_icon_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},col,op,value,orderItem,orderOp);
			List<s_progress_icon_info_data> result = readData(reader);
			return result;
		}

		/// <summary>
		/// Passes start and count to SelectWhere unchanged, then reads and caches the rows through
		/// readData.
		/// </summary>
		public static List<s_progress_icon_info_data> GetDataByQuery(string[] col, string[] op, string[] value,int start, int count){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},col,op,value,start,count);
			List<s_progress_icon_info_data> result = readData(reader);
			return result;
		}
		public static List<s_progress_icon_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},col,op,value,orderItem,orderOp,start,count);
			List<s_progress_icon_info_data> result = readData(reader);
			return result;
		}

		/// <summary>
		/// Emptying the map first lets LoadAllData be called again to refresh the cache. A repeated
		/// id in the table makes Add throw.
		/// </summary>
		public static void LoadAllData(){
			UnLoadAllData();
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while(reader.Read()){
				s_progress_icon_info_data newItem = gen_item(reader);
				dataMap.Add(newItem.id,newItem);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

		/// <summary>
		/// Here type, text and properties_text are read as integers and only icon as a string. Each
		/// column is found by name, so its position in the table does not matter.
		/// </summary>
		private static s_progress_icon_info_data gen_item(SqliteDataReader dataReader){
			int f_id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int f_type = dataReader.GetInt32(dataReader.GetOrdinal("type"));
			string f_icon = dataReader.GetString(dataReader.GetOrdinal("icon"));
			int f_text = dataReader.GetInt32(dataReader.GetOrdinal("text"));
			int f_properties_text = dataReader.GetInt32(dataReader.GetOrdinal("properties_text"));
			return new s_progress_icon_info_data(f_id,f_type,f_icon,f_text,f_properties_text);
		}

		/// <summary>
		/// Drops every cached record. The next GetDataById for an id goes back to the database.
		/// </summary>
		public static void UnLoadAllData(){			dataMap.Clear();		}
		public class s_progress_icon_info_data{
			public readonly int id;
			public readonly int type;
			public readonly string icon;
			public readonly int text;
			public readonly int properties_text;
			public s_progress_icon_info_data(int id, int type, string icon, int text, int properties_text){
				this.id = id;
				this.type = type;
				this.icon = icon;
				this.text = text;
				this.properties_text = properties_text;
			}
		}
	}
}
