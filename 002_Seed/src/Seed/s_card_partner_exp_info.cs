/*
 * Caches rows of the s_card_partner_exp_info SQLite table, each an id with a level and an exp
 * value, in a static dictionary keyed by id. GetDataById reads the cache and falls back to a
 * one-row select through AddData. Query overloads add their rows to the cache as they read, while
 * LoadAllData replaces it with the whole table.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed {
	class s_card_partner_exp_info {
		const string tableName = "s_card_partner_exp_info";
		/// <summary>
		/// The record is keyed by id, not by level, so looking up by level needs a GetDataByQuery
		/// filter on the level column.
		/// </summary>
		public class s_card_partner_exp_info_data {
			public readonly int id;
			public readonly int level;
			public readonly int exp;
		
			public s_card_partner_exp_info_data(int id, int level, int exp){
				
				this.id = id;
				this.level = level;
				this.exp = exp;
			}
		}
		public s_card_partner_exp_info() {
		}
		/// <summary>
		/// Shared cache for every method here; UnLoadAllData and LoadAllData clear it, and the rest
		/// only add.
		/// </summary>
		public static Dictionary<int, s_card_partner_exp_info.s_card_partner_exp_info_data> dataMap = new Dictionary<int, s_card_partner_exp_info.s_card_partner_exp_info_data>();
		public static int GetDataCount() {
			int rowCount = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return rowCount;
		}
		public static int GetDataCount(string[] col, string[] op, string[] value) {
			int rowCount = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return rowCount;
		}
		/// <summary>
		/// Example: AddData(4) selects where id = "4"; on a row, it caches the record under the id
		/// read from that row and returns true.
		/// </summary>
		static bool AddData(int idParm) {
			string value = Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { value });
			if (!reader.Read()) {
				return false;
			}
			s_card_partner_exp_info.s_card_partner_exp_info_data item = gen_item(reader);
			dataMap.Add(item.id, item);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}
		public static s_card_partner_exp_info.s_card_partner_exp_info_data GetDataById(int id) {
			// Only a miss reaches AddData; if that finds no row, the id is logged and null
			// returned, so callers must handle null.
			if (!dataMap.ContainsKey(id) && !AddData(id)) {
				Debuger.Log("this id cant be found: " + id);
				return null;
			}
			return dataMap[id];
		}
		static List<s_card_partner_exp_info.s_card_partner_exp_info_data> readData(SqliteDataReader reader) {
			List<s_card_partner_exp_info.s_card_partner_exp_info_data> retArray = new List<s_card_partner_exp_info.s_card_partner_exp_info_data>();
			while (reader.Read()) {
				s_card_partner_exp_info.s_card_partner_exp_info_data item = gen_item(reader);
				if (!dataMap.ContainsKey(item.id)) {
					dataMap.Add(item.id, item);
				}
				retArray.Add(item);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return retArray;
		}
		public static List<s_card_partner_exp_info.s_card_partner_exp_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);
			List<s_card_partner_exp_info.s_card_partner_exp_info_data> retArray = readData(reader);
			return retArray;
		}
		public static List<s_card_partner_exp_info.s_card_partner_exp_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);
			List<s_card_partner_exp_info.s_card_partner_exp_info_data> retArray = readData(reader);
			return retArray;
		}
		/// <summary>
		/// start and count are handed to SelectWhere along with the filter arrays; the slice is
		/// read by readData like any other query.
		/// </summary>
		public static List<s_card_partner_exp_info.s_card_partner_exp_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);
			List<s_card_partner_exp_info.s_card_partner_exp_info_data> retArray = readData(reader);
			return retArray;
		}
		public static List<s_card_partner_exp_info.s_card_partner_exp_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
			List<s_card_partner_exp_info.s_card_partner_exp_info_data> retArray = readData(reader);
			return retArray;
		}
		/// <summary>
		/// Clears before reading so the unchecked Add does not collide with earlier cached ids; the
		/// loop assumes unique ids in the table.
		/// </summary>
		public static void LoadAllData() {
			UnLoadAllData();
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while (reader.Read()) {
				s_card_partner_exp_info.s_card_partner_exp_info_data item = gen_item(reader);
				dataMap.Add(item.id, item);
			}
			// Close follows the loop, so every row is read before the accessor is closed.
			App.game.dataBaseMgr.staticDBA.Close();
		}
		static s_card_partner_exp_info.s_card_partner_exp_info_data gen_item(SqliteDataReader dataReader) {
			
		   // Each column is found by name and read as an integer; a missing column or non-integer
		   // value stops the record from being built.
		   int id_0=dataReader.GetInt32(dataReader.GetOrdinal("id"));
		   int level_1=dataReader.GetInt32(dataReader.GetOrdinal("level"));
		   int exp_2=dataReader.GetInt32(dataReader.GetOrdinal("exp"));
		return new s_card_partner_exp_info.s_card_partner_exp_info_data(id_0,level_1,exp_2);
		}
		public static void UnLoadAllData(){
			dataMap.Clear();
		}
	}
}
