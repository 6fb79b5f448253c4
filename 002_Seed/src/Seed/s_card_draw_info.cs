/*
 * Caches rows of the s_card_draw_info SQLite table as readonly records keyed by id. GetDataById
 * serves from the static dataMap and loads a missing id with a one-row select. GetDataByQuery
 * overloads run filtered selects whose rows also enter the cache, LoadAllData swaps in the whole
 * table, and GetDataCount asks the database directly.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed {
	class s_card_draw_info {
		const string tableName = "s_card_draw_info";
		/// <summary>
		/// Holds five integer columns, txt included, which is read with GetInt32 rather than as a
		/// string.
		/// </summary>
		public class s_card_draw_info_data {
			public readonly int id;
			public readonly int txt;
			public readonly int costGold;
			public readonly int addRate;
			public readonly int dropPacket;
		
			public s_card_draw_info_data(int id, int txt, int costGold, int addRate, int dropPacket){
				
				this.id = id;
				this.txt = txt;
				this.costGold = costGold;
				this.addRate = addRate;
				this.dropPacket = dropPacket;
			}
		}
		public s_card_draw_info() {
		}
		/// <summary>
		/// Public shared cache; entries appear only as lookups, queries or LoadAllData bring them
		/// in, and UnLoadAllData empties it.
		/// </summary>
		public static Dictionary<int, s_card_draw_info.s_card_draw_info_data> dataMap = new Dictionary<int, s_card_draw_info.s_card_draw_info_data>();
		public static int GetDataCount() {
			int rowCount = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return rowCount;
		}
		public static int GetDataCount(string[] col, string[] op, string[] value) {
			int rowCount = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return rowCount;
		}
		/// <summary>
		/// Fetches the row whose id equals the argument and caches it; returns false when the
		/// select yields no row, which GetDataById turns into a null result.
		/// </summary>
		static bool AddData(int idParm) {
			string value = Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { value });
			if (!reader.Read()) {
				return false;
			}
			s_card_draw_info.s_card_draw_info_data item = gen_item(reader);
			dataMap.Add(item.id, item);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}
		public static s_card_draw_info.s_card_draw_info_data GetDataById(int id) {
			// With id 3 cached, the && stops at the first test and the cached record is returned;
			// with id 3 absent, AddData decides between returning the new record and logging with
			// null.
			if (!dataMap.ContainsKey(id) && !AddData(id)) {
				Debuger.Log("this id cant be found: " + id);
				return null;
			}
			return dataMap[id];
		}
		static List<s_card_draw_info.s_card_draw_info_data> readData(SqliteDataReader reader) {
			List<s_card_draw_info.s_card_draw_info_data> retArray = new List<s_card_draw_info.s_card_draw_info_data>();
			while (reader.Read()) {
				s_card_draw_info.s_card_draw_info_data item = gen_item(reader);
				// Guards the Add against ids already cached, which an unguarded Add would reject
				// by throwing; the existing cached instance is left as is.
				if (!dataMap.ContainsKey(item.id)) {
					dataMap.Add(item.id, item);
				}
				retArray.Add(item);
			}
			// Close is called only after every row has been read and turned into an item.
			App.game.dataBaseMgr.staticDBA.Close();
			return retArray;
		}
		public static List<s_card_draw_info.s_card_draw_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);
			List<s_card_draw_info.s_card_draw_info_data> retArray = readData(reader);
			return retArray;
		}
		public static List<s_card_draw_info.s_card_draw_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);
			List<s_card_draw_info.s_card_draw_info_data> retArray = readData(reader);
			return retArray;
		}
		public static List<s_card_draw_info.s_card_draw_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);
			List<s_card_draw_info.s_card_draw_info_data> retArray = readData(reader);
			return retArray;
		}
		public static List<s_card_draw_info.s_card_draw_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
			List<s_card_draw_info.s_card_draw_info_data> retArray = readData(reader);
			return retArray;
		}
		public static void LoadAllData() {
			UnLoadAllData();
			// Called after UnLoadAllData so the Adds start from an empty cache; the table's ids
			// must be unique, or Add throws midway and leaves a partly filled cache.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while (reader.Read()) {
				s_card_draw_info.s_card_draw_info_data item = gen_item(reader);
				dataMap.Add(item.id, item);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}
		static s_card_draw_info.s_card_draw_info_data gen_item(SqliteDataReader dataReader) {
			
		   // Columns are read by name, so column order in the table is irrelevant; each must exist
		   // and hold an integer.
		   int id_0=dataReader.GetInt32(dataReader.GetOrdinal("id"));
		   int txt_1=dataReader.GetInt32(dataReader.GetOrdinal("txt"));
		   int costGold_2=dataReader.GetInt32(dataReader.GetOrdinal("costGold"));
		   int addRate_3=dataReader.GetInt32(dataReader.GetOrdinal("addRate"));
		   int dropPacket_4=dataReader.GetInt32(dataReader.GetOrdinal("dropPacket"));
		return new s_card_draw_info.s_card_draw_info_data(id_0,txt_1,costGold_2,addRate_3,dropPacket_4);
		}
		public static void UnLoadAllData(){
			dataMap.Clear();
		}
	}
}
