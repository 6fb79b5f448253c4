/*
 * Caches rows of the s_print_point_info table, each an id with string type and condition columns,
 * in the static dataMap through the shared staticDBA. GetDataById loads a single row on a miss.
 * GetDataByQuery returns filtered rows and caches new ids. LoadAllData replaces the cache with the
 * whole table.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed{
	class s_print_point_info{
		private const string tableName = "s_print_point_info";
		public s_print_point_info(){
		}
		/// <summary>
		/// The same map is filled lazily by lookups and queries or all at once by LoadAllData. It
		/// holds at most one record per id.
		/// </summary>
		public static Dictionary<int, s_print_point_info_data> dataMap = new Dictionary<int, s_print_point_info_data>();

		public static int GetDataCount(){
			int result = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return result;
		}
		public static int GetDataCount(string[] col,string[] op,string[] value){
			int result = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName,col,op,value);
			return result;
		}

		/// <summary>
		/// Stores the record under the id read from the row. With the "=" filter, that id equals
		/// idParm, so GetDataById finds it at dataMap[id] right after.
		/// </summary>
		private static bool AddData(int idParm){
			string id_str = System.Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},new string[]{"id"},new string[]{"="},new string[]{id_str});
			if (!reader.Read())
				return false;
			s_print_point_info_data newItem = gen_item(reader);
			dataMap.Add(newItem.id,newItem);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}

		/// <summary>
		/// Example: if dataMap already holds 3, GetDataById(3) returns it with no query. If not,
		/// AddData(3) runs. When that finds no row, the miss is logged and null is returned.
		/// </summary>
		public static s_print_point_info_data GetDataById(int id){
			if(!dataMap.ContainsKey(id) && !AddData(id)){
				Debuger.Log("this id cant be found: "+id);
				return null;
			}
			return dataMap[id];
		}
		/// <summary>
		/// Cached records win: a row with a known id is put in the list but does not replace the
		/// map entry. That list entry may therefore be a different object than dataMap[id].
		/// </summary>
		private static List<s_print_point_info_data> readData(SqliteDataReader reader){
			List<s_print_point_info_data> result = new List<s_print_point_info_data>();
			while(reader.Read()){
				s_print_point_info_data data = gen_item(reader);
				if(!dataMap.ContainsKey(data.id)){
					dataMap.Add(data.id,data);
				}
				result.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return result;
		}

		/// <summary>
		/// Selects every column with the given filter, then hands the reader to readData to build
		/// and cache records.
		/// </summary>
		public static List<s_print_point_info_data> GetDataByQuery(string[] col, string[] op, string[] value){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},col,op,value);
			List<s_print_point_info_data> result = readData(reader);
			return result;
		}
		public static List<s_print_point_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},col,op,value,orderItem,orderOp);
			List<s_print_point_info_data> result = readData(reader);
			return result;
		}

		public static List<s_print_point_info_data> GetDataByQuery(string[] col, string[] op, string[] value,int start, int count){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},col,op,value,start,count);
			List<s_print_point_info_data> result = readData(reader);
			return result;
		}
		public static List<s_print_point_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,new String[]{"*"},col,op,value,orderItem,orderOp,start,count);
			List<s_print_point_info_data> result = readData(reader);
			return result;
		}

		/// <summary>
		/// Starts from an empty map, then adds one record per table row with Add. A repeated id in
		/// the table throws.
		/// </summary>
		public static void LoadAllData(){
			UnLoadAllData();
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while(reader.Read()){
				s_print_point_info_data newItem = gen_item(reader);
				dataMap.Add(newItem.id,newItem);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

		/// <summary>
		/// Both type and condition are read with GetString, so these columns must hold text. A
		/// lookup by a name that is not a column fails.
		/// </summary>
		private static s_print_point_info_data gen_item(SqliteDataReader dataReader){
			int f_id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			string f_type = dataReader.GetString(dataReader.GetOrdinal("type"));
			string f_condition = dataReader.GetString(dataReader.GetOrdinal("condition"));
			return new s_print_point_info_data(f_id,f_type,f_condition);
		}

		public static void UnLoadAllData(){			dataMap.Clear();		}
		public class s_print_point_info_data{
			public readonly int id;
			public readonly string type;
			public readonly string condition;
			public s_print_point_info_data(int id, string type, string condition){
				this.id = id;
				this.type = type;
				this.condition = condition;
			}
		}
	}
}
