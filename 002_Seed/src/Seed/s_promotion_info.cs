/*
 * Serves rows of the s_promotion_info table in the static database as immutable
 * s_promotion_info_data records, and caches each record by id in the shared static dataMap.
 * Lookups by id fill that cache one row at a time on demand. The query methods add every row they
 * return to it, and LoadAllData replaces it with the whole table. gen_item is the single place
 * that turns a reader row into a record. Each reading path calls Close on the static database
 * accessor once its reads are done.
 */
using UnityEngine;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System;

namespace Seed{
	internal class s_promotion_info{
		const string tableName = "s_promotion_info";
		public s_promotion_info()
		{
		}
		/// <summary>
		/// Cache shared by all the static methods and keyed by the row's id column. It lives until
		/// UnLoadAllData clears it, or LoadAllData clears and refills it.
		/// </summary>
		public static Dictionary<int, s_promotion_info_data> dataMap = new Dictionary<int, s_promotion_info_data> ();
		/// <summary>
		/// Asks the database directly, so the count does not depend on how much of the table
		/// dataMap holds.
		/// </summary>
		public static int GetDataCount(){
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount (tableName);
			return count;
		}
		/// <summary>
		/// col, op and value form one condition per index. AddData, for example, writes id = idStr
		/// as one entry in each array.
		/// </summary>
		public static int GetDataCount(string[] col, string[] op, string[] value){
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount (tableName,col,op,value);
			return count;
		}
		/// <summary>
		/// Reads only the first row matching idParm, caches it and reports true. It returns false
		/// when the query yields nothing. GetDataById calls it only after ContainsKey fails, so
		/// dataMap.Add here does not meet an existing key.
		/// </summary>
		static bool AddData(int idParm){
			string idStr = Convert.ToString (idParm);
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { idStr });
			if (!result.Read ()) {
				return false;
			}
			s_promotion_info_data data = gen_item (result);
			dataMap.Add (data.id, data);
			App.game.dataBaseMgr.staticDBA.Close ();
			return true;
		}
		/// <summary>
		/// Example: with an empty cache, GetDataById(7) fails ContainsKey, so AddData(7) queries id
		/// = "7". If the row is found, it is cached and dataMap[7] is returned, and a second call
		/// answers from the cache. A missing id logs and returns null, so callers must check for
		/// null.
		/// </summary>
		public static s_promotion_info_data GetDataById(int id){
			if (!dataMap.ContainsKey (id) && !AddData (id)) {
				Debuger.Log ("this id cant be found: " + id);
				return null;
			}
			return dataMap [id];
		}
		/// <summary>
		/// Builds one record per reader row; no rows gives an empty list. A row whose id is already
		/// cached is still listed, but the cache keeps its older instance. The returned object and
		/// dataMap[id] can therefore be different objects.
		/// </summary>
		static List<s_promotion_info_data> readData(SqliteDataReader reader){
			List<s_promotion_info_data> list = new List<s_promotion_info_data> ();
			while (reader.Read ()) {
				s_promotion_info_data data = gen_item (reader);
				if(!dataMap.ContainsKey(data.id)){
					dataMap.Add (data.id, data);
				}
				list.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close ();
			return list;
		}
		public static List<s_promotion_info_data> GetDataByQuery(string[] col, string[] op, string[] value){
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value);
			List<s_promotion_info_data> list = readData (result);
			return list;
		}
		public static List<s_promotion_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp){
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_promotion_info_data> list = readData (result);
			return list;
		}
		public static List<s_promotion_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count){
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_promotion_info_data> list = readData (result);
			return list;
		}
		public static List<s_promotion_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count){
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_promotion_info_data> list = readData (result);
			return list;
		}
		/// <summary>
		/// Clearing first keeps ids cached earlier by GetDataById or a query from making
		/// dataMap.Add throw. A table holding the same id twice would still make Add throw.
		/// </summary>
		public static void LoadAllData()
		{
			UnLoadAllData();
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while (result.Read())
			{
				s_promotion_info_data data = gen_item(result);
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}
		/// <summary>
		/// Columns are found by name, so their order in the table is irrelevant. Each named column
		/// must exist and hold the type its getter expects; careerName, for instance, is read as an
		/// integer. The arguments must follow the constructor's parameter order.
		/// </summary>
		static s_promotion_info_data gen_item(SqliteDataReader dataReader){
			int _id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int _career = dataReader.GetInt32(dataReader.GetOrdinal("career"));
			int _careerName = dataReader.GetInt32(dataReader.GetOrdinal("careerName"));
			int _stage = dataReader.GetInt32(dataReader.GetOrdinal("stage"));
			string _weapon = dataReader.GetString(dataReader.GetOrdinal("weapon"));
			string _head = dataReader.GetString(dataReader.GetOrdinal("head"));
			string _chest = dataReader.GetString(dataReader.GetOrdinal("chest"));
			string _feet = dataReader.GetString(dataReader.GetOrdinal("feet"));
			string _hand = dataReader.GetString(dataReader.GetOrdinal("hand"));
			string _fashion = dataReader.GetString(dataReader.GetOrdinal("fashion"));
			string _fashionWeapon = dataReader.GetString(dataReader.GetOrdinal("fashionWeapon"));
			return new s_promotion_info_data(_id, _career, _careerName, _stage, _weapon, _head, _chest, _feet, _hand, _fashion, _fashionWeapon);
		}
		public static void UnLoadAllData(){
			dataMap.Clear ();
		}
		/// <summary>
		/// One table row. Its fields are readonly and are set only through the constructor, so a
		/// cached record cannot change after it is built.
		/// </summary>
		public class s_promotion_info_data{
			public readonly int id;
			public readonly int career;
			public readonly int careerName;
			public readonly int stage;
			public readonly string weapon;
			public readonly string head;
			public readonly string chest;
			public readonly string feet;
			public readonly string hand;
			public readonly string fashion;
			public readonly string fashionWeapon;
			public s_promotion_info_data(int id,int career,int careerName,int stage,string weapon,string head,string chest,string feet,string hand,string fashion,string fashionWeapon){
					this.id=id;
					this.career=career;
					this.careerName=careerName;
					this.stage=stage;
					this.weapon=weapon;
					this.head=head;
					this.chest=chest;
					this.feet=feet;
					this.hand=hand;
					this.fashion=fashion;
					this.fashionWeapon=fashionWeapon;
			}
		}
	}
}
