/*
 * Gives cached, read-only access to rows of the s_props_info table as s_props_info_data records,
 * keyed by id in the static dataMap. GetDataById loads a missing id on first use, the
 * GetDataByQuery overloads cache whatever they read, and LoadAllData swaps the cache for the full
 * table. Every row goes through gen_item.
 */
using UnityEngine;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System;

namespace Seed{
	internal class s_props_info{
		const string tableName = "s_props_info";
		public s_props_info()
		{
		}
		/// <summary>
		/// Keyed by id and shared by all callers for as long as the class stays loaded.
		/// </summary>
		public static Dictionary<int, s_props_info_data> dataMap = new Dictionary<int, s_props_info_data> ();
		public static int GetDataCount(){
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount (tableName);
			return count;
		}
		/// <summary>
		/// Counts matching rows in the database; nothing is read into dataMap.
		/// </summary>
		public static int GetDataCount(string[] col, string[] op, string[] value){
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount (tableName,col,op,value);
			return count;
		}
		/// <summary>
		/// Called only for an id absent from dataMap. On a hit it caches the row and returns true;
		/// on no row it returns false, which GetDataById turns into null.
		/// </summary>
		static bool AddData(int idParm){
			string idStr = Convert.ToString (idParm);
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { idStr });
			if (!result.Read ()) {
				return false;
			}
			s_props_info_data data = gen_item (result);
			dataMap.Add (data.id, data);
			App.game.dataBaseMgr.staticDBA.Close ();
			return true;
		}
		/// <summary>
		/// Returns the cached instance when present, so repeated calls for one id return the same
		/// object until the cache is cleared.
		/// </summary>
		public static s_props_info_data GetDataById(int id){
			if (!dataMap.ContainsKey (id) && !AddData (id)) {
				Debuger.Log ("this id cant be found: " + id);
				return null;
			}
			return dataMap [id];
		}
		/// <summary>
		/// Adds to dataMap only ids not yet cached, but lists every row read. An id already cached
		/// is returned as a new object, distinct from the one dataMap keeps.
		/// </summary>
		static List<s_props_info_data> readData(SqliteDataReader reader){
			List<s_props_info_data> list = new List<s_props_info_data> ();
			while (reader.Read ()) {
				s_props_info_data data = gen_item (reader);
				if(!dataMap.ContainsKey(data.id)){
					dataMap.Add (data.id, data);
				}
				list.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close ();
			return list;
		}
		/// <summary>
		/// Forwards the filter unchanged and returns records in the order the reader yields them.
		/// </summary>
		public static List<s_props_info_data> GetDataByQuery(string[] col, string[] op, string[] value){
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value);
			List<s_props_info_data> list = readData (result);
			return list;
		}
		public static List<s_props_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp){
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_props_info_data> list = readData (result);
			return list;
		}
		public static List<s_props_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count){
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_props_info_data> list = readData (result);
			return list;
		}
		public static List<s_props_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count){
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_props_info_data> list = readData (result);
			return list;
		}
		/// <summary>
		/// Empties dataMap before reading, so Add cannot hit an id left over from earlier lazy
		/// loads.
		/// </summary>
		public static void LoadAllData()
		{
			UnLoadAllData();
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while (result.Read())
			{
				s_props_info_data data = gen_item(result);
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}
		/// <summary>
		/// name and resName differ in type: name is read as an integer and resName as a string.
		/// Each column must hold the type its getter expects.
		/// </summary>
		static s_props_info_data gen_item(SqliteDataReader dataReader){
			int _id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int _name = dataReader.GetInt32(dataReader.GetOrdinal("name"));
			string _resName = dataReader.GetString(dataReader.GetOrdinal("resName"));
			int _skillId = dataReader.GetInt32(dataReader.GetOrdinal("skillId"));
			int _hiddenId = dataReader.GetInt32(dataReader.GetOrdinal("hiddenId"));
			return new s_props_info_data(_id, _name, _resName, _skillId, _hiddenId);
		}
		public static void UnLoadAllData(){
			dataMap.Clear ();
		}
		/// <summary>
		/// Immutable record of one row, filled only through its constructor.
		/// </summary>
		public class s_props_info_data{
			public readonly int id;
			public readonly int name;
			public readonly string resName;
			public readonly int skillId;
			public readonly int hiddenId;
			public s_props_info_data(int id,int name,string resName,int skillId,int hiddenId){
					this.id=id;
					this.name=name;
					this.resName=resName;
					this.skillId=skillId;
					this.hiddenId=hiddenId;
			}
		}
	}
}
