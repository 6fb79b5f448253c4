/*
 * Reads the s_pvp_biwu_award_info table into immutable s_pvp_biwu_award_info_data records and
 * keeps them in the static dataMap keyed by id. GetDataById loads rows on a miss, queries cache
 * what they read, and LoadAllData reloads the whole table after clearing.
 */
using UnityEngine;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System;

namespace Seed{
	internal class s_pvp_biwu_award_info{
		const string tableName = "s_pvp_biwu_award_info";
		public s_pvp_biwu_award_info()
		{
		}
		/// <summary>
		/// Shared static cache, keyed by id; entries stay until UnLoadAllData or LoadAllData clears
		/// them.
		/// </summary>
		public static Dictionary<int, s_pvp_biwu_award_info_data> dataMap = new Dictionary<int, s_pvp_biwu_award_info_data> ();
		public static int GetDataCount(){
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount (tableName);
			return count;
		}
		/// <summary>
		/// Counts rows in the table that meet the condition, without reading them or changing the
		/// cache.
		/// </summary>
		public static int GetDataCount(string[] col, string[] op, string[] value){
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount (tableName,col,op,value);
			return count;
		}
		/// <summary>
		/// Caches the first row whose id equals idParm. If the query returns no row it reports
		/// false and adds nothing.
		/// </summary>
		static bool AddData(int idParm){
			string idStr = Convert.ToString (idParm);
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { idStr });
			if (!result.Read ()) {
				return false;
			}
			s_pvp_biwu_award_info_data data = gen_item (result);
			dataMap.Add (data.id, data);
			App.game.dataBaseMgr.staticDBA.Close ();
			return true;
		}
		/// <summary>
		/// Misses are logged and answered with null, so callers must test the result before reading
		/// level_min, level_max or package.
		/// </summary>
		public static s_pvp_biwu_award_info_data GetDataById(int id){
			if (!dataMap.ContainsKey (id) && !AddData (id)) {
				Debuger.Log ("this id cant be found: " + id);
				return null;
			}
			return dataMap [id];
		}
		/// <summary>
		/// Rows whose id is already cached are listed but not re-cached. The list may therefore
		/// hold a different instance than dataMap for the same id.
		/// </summary>
		static List<s_pvp_biwu_award_info_data> readData(SqliteDataReader reader){
			List<s_pvp_biwu_award_info_data> list = new List<s_pvp_biwu_award_info_data> ();
			while (reader.Read ()) {
				s_pvp_biwu_award_info_data data = gen_item (reader);
				if(!dataMap.ContainsKey(data.id)){
					dataMap.Add (data.id, data);
				}
				list.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close ();
			return list;
		}
		public static List<s_pvp_biwu_award_info_data> GetDataByQuery(string[] col, string[] op, string[] value){
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value);
			List<s_pvp_biwu_award_info_data> list = readData (result);
			return list;
		}
		/// <summary>
		/// Like the filter-only form, with orderItem and orderOp also given to SelectWhere.
		/// </summary>
		public static List<s_pvp_biwu_award_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp){
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_pvp_biwu_award_info_data> list = readData (result);
			return list;
		}
		public static List<s_pvp_biwu_award_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count){
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_pvp_biwu_award_info_data> list = readData (result);
			return list;
		}
		public static List<s_pvp_biwu_award_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count){
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_pvp_biwu_award_info_data> list = readData (result);
			return list;
		}
		/// <summary>
		/// Clears first so that Add never meets ids cached earlier. A duplicated id in the table
		/// would still throw.
		/// </summary>
		public static void LoadAllData()
		{
			UnLoadAllData();
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while (result.Read())
			{
				s_pvp_biwu_award_info_data data = gen_item(result);
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}
		/// <summary>
		/// level_min and level_max are read as integers and package as text. Each column must exist
		/// under that name and hold that type.
		/// </summary>
		static s_pvp_biwu_award_info_data gen_item(SqliteDataReader dataReader){
			int _id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int _level_min = dataReader.GetInt32(dataReader.GetOrdinal("level_min"));
			int _level_max = dataReader.GetInt32(dataReader.GetOrdinal("level_max"));
			string _package = dataReader.GetString(dataReader.GetOrdinal("package"));
			// Argument order must match the constructor. level_min and level_max share a type, so
			// swapping them would compile without error.
			return new s_pvp_biwu_award_info_data(_id, _level_min, _level_max, _package);
		}
		public static void UnLoadAllData(){
			dataMap.Clear ();
		}
		/// <summary>
		/// Read-only record of one row; id is also its key in dataMap.
		/// </summary>
		public class s_pvp_biwu_award_info_data{
			public readonly int id;
			public readonly int level_min;
			public readonly int level_max;
			public readonly string package;
			public s_pvp_biwu_award_info_data(int id,int level_min,int level_max,string package){
					this.id=id;
					this.level_min=level_min;
					this.level_max=level_max;
					this.package=package;
			}
		}
	}
}
