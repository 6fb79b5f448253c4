/*
 * Wraps the s_sociaty_right_info table, whose rows hold a title1_id, right1 to right4 and describe
 * as integers. Each row read is turned into an immutable s_sociaty_right_info_data and cached in
 * the static dataMap by id. Lookups by id query the table only on a cache miss. Query and
 * full-load methods add rows in bulk, and every read path calls Close on staticDBA when it
 * finishes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace Seed {
	class s_sociaty_right_info {
		private const string tableName = "s_sociaty_right_info";
		public s_sociaty_right_info() {
		}

		/// <summary>
		/// One row of seven readonly ints, built only through the constructor that gen_item calls.
		/// </summary>
		public class s_sociaty_right_info_data {
			public readonly int id;
			public readonly int title1_id;
			public readonly int right1;
			public readonly int right2;
			public readonly int right3;
			public readonly int right4;
			public readonly int describe;
			public s_sociaty_right_info_data(int id, int title1_id, int right1, int right2, int right3, int right4, int describe) {
				this.id = id;
				this.title1_id = title1_id;
				this.right1 = right1;
				this.right2 = right2;
				this.right3 = right3;
				this.right4 = right4;
				this.describe = describe;
			}
		}
		public static Dictionary<int, s_sociaty_right_info_data> dataMap = new Dictionary<int, s_sociaty_right_info_data>();

		/// <summary>
		/// Asks the database for the table's row count without reading rows, so the result does not
		/// depend on how much of dataMap is loaded.
		/// </summary>
		public static int GetDataCount() {
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}

		public static int GetDataCount(string[] col, string[] op, string[] value) {
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return count;
		}

		/// <summary>
		/// Looks up the row whose id column equals idParm and stores it in dataMap. A missing row
		/// gives false, and the caller reports that as null.
		/// </summary>
		private static bool AddData(int idParm) {
			string whereValue1 = Convert.ToString(idParm);
			SqliteDataReader sqReader;
			sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { whereValue1 });
			if (!sqReader.Read()) {
				return false;
			}
			s_sociaty_right_info_data data = gen_item(sqReader);
			dataMap.Add(data.id, data);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}
		/// <summary>
		/// A cached id returns at once. Otherwise AddData must succeed before dataMap[id] is read,
		/// which is why a failed load returns null before the indexer can throw.
		/// </summary>
		public static s_sociaty_right_info_data GetDataById(int id) {
			if (!dataMap.ContainsKey(id)) {
				if (!AddData(id)) {
					Debuger.Log("this id cant be found: " + id);
					return null;
				}
			}
			return dataMap[id];
		}
		/// <summary>
		/// Every row read becomes a new record that goes into the list. dataMap only gains ids it
		/// lacks, so entries cached earlier stay as they were.
		/// </summary>
		private static List<s_sociaty_right_info_data> readData(SqliteDataReader reader) {
			List<s_sociaty_right_info_data> list = new List<s_sociaty_right_info_data>();
			while (reader.Read()) {
				s_sociaty_right_info_data data = gen_item(reader);
				if (!dataMap.ContainsKey(data.id)) {
					dataMap.Add(data.id, data);
				}
				list.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return list;
		}
		public static List<s_sociaty_right_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);
			List<s_sociaty_right_info_data> lst = readData(sqReader);
			return lst;
		}

		public static List<s_sociaty_right_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);
			List<s_sociaty_right_info_data> lst = readData(sqReader);
			return lst;
		}

		public static List<s_sociaty_right_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);
			List<s_sociaty_right_info_data> lst = readData(sqReader);
			return lst;
		}

		public static List<s_sociaty_right_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
			List<s_sociaty_right_info_data> lst = readData(sqReader);
			return lst;
		}

		/// <summary>
		/// Empties the cache, then adds every row of the table. Because of the clear, ids cached
		/// beforehand do not collide with the Add calls.
		/// </summary>
		public static void LoadAllData() {
			UnLoadAllData();
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while (sqReader.Read()) {
				s_sociaty_right_info_data data = gen_item(sqReader);
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

		/// <summary>
		/// Reads the seven integer columns by name through GetOrdinal, so the table's column order
		/// does not matter.
		/// </summary>
		static s_sociaty_right_info_data gen_item(SqliteDataReader dataReader) {
			int m_id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int m_title1_id = dataReader.GetInt32(dataReader.GetOrdinal("title1_id"));
			int m_right1 = dataReader.GetInt32(dataReader.GetOrdinal("right1"));
			int m_right2 = dataReader.GetInt32(dataReader.GetOrdinal("right2"));
			int m_right3 = dataReader.GetInt32(dataReader.GetOrdinal("right3"));
			int m_right4 = dataReader.GetInt32(dataReader.GetOrdinal("right4"));
			int m_describe = dataReader.GetInt32(dataReader.GetOrdinal("describe"));
			s_sociaty_right_info_data data = new s_sociaty_right_info_data(m_id, m_title1_id, m_right1, m_right2, m_right3, m_right4, m_describe);
			return data;
		}

		public static void UnLoadAllData() {
			dataMap.Clear();
		}

	}
}
