/*
 * Caches rows of the s_card_material_info SQLite table as readonly records keyed by id in a static
 * dictionary shared program-wide. Single lookups go through GetDataById, which reads one row via
 * AddData only when the id is not yet cached. Query overloads read filtered, ordered or paged
 * selects and merge unseen rows into the cache, while LoadAllData rebuilds it from the full table.
 * Each record mixes integer columns with three string columns, all decoded by name in gen_item.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed {
	class s_card_material_info {
		const string tableName = "s_card_material_info";
		/// <summary>
		/// Fields are readonly and set once by the constructor, so a record kept in dataMap and
		/// returned to many callers cannot be changed through them.
		/// </summary>
		public class s_card_material_info_data {
			public readonly int id;
			public readonly int type;
			public readonly string cardBackground;
			public readonly string cardModel;
			public readonly string starIcon;
			public readonly int starNum;
			public readonly int strengthenExp;
			public readonly int qualityExp;
			public readonly int gold;
		
			public s_card_material_info_data(int id, int type, string cardBackground, string cardModel, string starIcon, int starNum, int strengthenExp, int qualityExp, int gold){
				
				this.id = id;
				this.type = type;
				this.cardBackground = cardBackground;
				this.cardModel = cardModel;
				this.starIcon = starIcon;
				this.starNum = starNum;
				this.strengthenExp = strengthenExp;
				this.qualityExp = qualityExp;
				this.gold = gold;
			}
		}
		public s_card_material_info() {
		}
		/// <summary>
		/// Filled lazily, so its contents vary with what has been asked for; treat it as the full
		/// table only after LoadAllData.
		/// </summary>
		public static Dictionary<int, s_card_material_info.s_card_material_info_data> dataMap = new Dictionary<int, s_card_material_info.s_card_material_info_data>();
		public static int GetDataCount() {
			int rowCount = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return rowCount;
		}
		public static int GetDataCount(string[] col, string[] op, string[] value) {
			int rowCount = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return rowCount;
		}
		/// <summary>
		/// The id is matched as a string with "="; only the first returned row is read, and a
		/// missing row makes it return false without caching anything.
		/// </summary>
		static bool AddData(int idParm) {
			string value = Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { value });
			if (!reader.Read()) {
				return false;
			}
			s_card_material_info.s_card_material_info_data item = gen_item(reader);
			dataMap.Add(item.id, item);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}
		public static s_card_material_info.s_card_material_info_data GetDataById(int id) {
			// A cache hit skips the database. A miss with no matching row logs the id and yields
			// null, and a later call for that id queries the table again, since nothing was cached
			// for it.
			if (!dataMap.ContainsKey(id) && !AddData(id)) {
				Debuger.Log("this id cant be found: " + id);
				return null;
			}
			return dataMap[id];
		}
		static List<s_card_material_info.s_card_material_info_data> readData(SqliteDataReader reader) {
			List<s_card_material_info.s_card_material_info_data> retArray = new List<s_card_material_info.s_card_material_info_data>();
			// Each row becomes a new record; it is cached only if its id is absent, so repeated
			// queries never replace records already in dataMap.
			while (reader.Read()) {
				s_card_material_info.s_card_material_info_data item = gen_item(reader);
				if (!dataMap.ContainsKey(item.id)) {
					dataMap.Add(item.id, item);
				}
				retArray.Add(item);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return retArray;
		}
		/// <summary>
		/// col, op and value are parallel arrays forwarded to SelectWhere, which selects every
		/// column (*), as gen_item reads all of them by name.
		/// </summary>
		public static List<s_card_material_info.s_card_material_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);
			List<s_card_material_info.s_card_material_info_data> retArray = readData(reader);
			return retArray;
		}
		public static List<s_card_material_info.s_card_material_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);
			List<s_card_material_info.s_card_material_info_data> retArray = readData(reader);
			return retArray;
		}
		public static List<s_card_material_info.s_card_material_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);
			List<s_card_material_info.s_card_material_info_data> retArray = readData(reader);
			return retArray;
		}
		public static List<s_card_material_info.s_card_material_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
			List<s_card_material_info.s_card_material_info_data> retArray = readData(reader);
			return retArray;
		}
		public static void LoadAllData() {
			UnLoadAllData();
			// Runs after the clear, so Add only throws if the table holds the same id twice.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while (reader.Read()) {
				s_card_material_info.s_card_material_info_data item = gen_item(reader);
				dataMap.Add(item.id, item);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}
		static s_card_material_info.s_card_material_info_data gen_item(SqliteDataReader dataReader) {
			
		   int id_0=dataReader.GetInt32(dataReader.GetOrdinal("id"));
		   int type_1=dataReader.GetInt32(dataReader.GetOrdinal("type"));
		   // The three string columns are read with GetString and the rest with GetInt32; a column
		   // that is missing or of another type fails the read.
		   string cardBackground_2=dataReader.GetString(dataReader.GetOrdinal("cardBackground"));
		   string cardModel_3=dataReader.GetString(dataReader.GetOrdinal("cardModel"));
		   string starIcon_4=dataReader.GetString(dataReader.GetOrdinal("starIcon"));
		   int starNum_5=dataReader.GetInt32(dataReader.GetOrdinal("starNum"));
		   int strengthenExp_6=dataReader.GetInt32(dataReader.GetOrdinal("strengthenExp"));
		   int qualityExp_7=dataReader.GetInt32(dataReader.GetOrdinal("qualityExp"));
		   int gold_8=dataReader.GetInt32(dataReader.GetOrdinal("gold"));
		return new s_card_material_info.s_card_material_info_data(id_0,type_1,cardBackground_2,cardModel_3,starIcon_4,starNum_5,strengthenExp_6,qualityExp_7,gold_8);
		}
		public static void UnLoadAllData(){
			dataMap.Clear();
		}
	}
}
