/*
 * Caches rows of the s_sociaty_position_info table, each with a league_level, position_ID,
 * num_max, higher_position and lower_position, in a static dictionary keyed by id. Single rows
 * load on demand through GetDataById, filtered sets through the GetDataByQuery overloads, and the
 * whole table through LoadAllData. The GetDataCount overloads count rows in the database and leave
 * the cache alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace Seed {
	class s_sociaty_position_info {
		private const string tableName = "s_sociaty_position_info";
		public s_sociaty_position_info() {
		}

		public class s_sociaty_position_info_data {
			public readonly int id;
			public readonly int league_level;
			public readonly int position_ID;
			public readonly int num_max;
			public readonly int higher_position;
			public readonly int lower_position;
			public s_sociaty_position_info_data(int id, int league_level, int position_ID, int num_max, int higher_position, int lower_position) {
				this.id = id;
				this.league_level = league_level;
				this.position_ID = position_ID;
				this.num_max = num_max;
				this.higher_position = higher_position;
				this.lower_position = lower_position;
			}
		}
		/// <summary>
		/// Shared by every caller. Filled by AddData, readData and LoadAllData, and emptied by
		/// UnLoadAllData.
		/// </summary>
		public static Dictionary<int, s_sociaty_position_info_data> dataMap = new Dictionary<int, s_sociaty_position_info_data>();

		public static int GetDataCount() {
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}

		public static int GetDataCount(string[] col, string[] op, string[] value) {
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return count;
		}

		/// <summary>
		/// Turns idParm into text for a query of the form id = value and caches the one row read.
		/// When no row matches, it returns false without touching dataMap.
		/// </summary>
		private static bool AddData(int idParm) {
			string whereValue1 = Convert.ToString(idParm);
			SqliteDataReader sqReader;
			sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { whereValue1 });
			if (!sqReader.Read()) {
				return false;
			}
			s_sociaty_position_info_data data = gen_item(sqReader);
			dataMap.Add(data.id, data);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}
		/// <summary>
		/// Example: with id 12 not cached, AddData runs one query and GetDataById returns the new
		/// record. If the table has no id 12, the id is logged and null comes back.
		/// </summary>
		public static s_sociaty_position_info_data GetDataById(int id) {
			if (!dataMap.ContainsKey(id)) {
				if (!AddData(id)) {
					Debuger.Log("this id cant be found: " + id);
					return null;
				}
			}
			return dataMap[id];
		}
		/// <summary>
		/// Reads until the reader is exhausted, then closes staticDBA. A row whose id is already
		/// cached is still added to the list, but the cached entry is not replaced.
		/// </summary>
		private static List<s_sociaty_position_info_data> readData(SqliteDataReader reader) {
			List<s_sociaty_position_info_data> list = new List<s_sociaty_position_info_data>();
			while (reader.Read()) {
				s_sociaty_position_info_data data = gen_item(reader);
				if (!dataMap.ContainsKey(data.id)) {
					dataMap.Add(data.id, data);
				}
				list.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return list;
		}
		public static List<s_sociaty_position_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);
			List<s_sociaty_position_info_data> lst = readData(sqReader);
			return lst;
		}

		public static List<s_sociaty_position_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);
			List<s_sociaty_position_info_data> lst = readData(sqReader);
			return lst;
		}

		public static List<s_sociaty_position_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);
			List<s_sociaty_position_info_data> lst = readData(sqReader);
			return lst;
		}

		/// <summary>
		/// This overload passes filter, ordering and range arguments together to SelectWhere. The
		/// resulting rows go through readData like those of the other overloads.
		/// </summary>
		public static List<s_sociaty_position_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
			List<s_sociaty_position_info_data> lst = readData(sqReader);
			return lst;
		}

		public static void LoadAllData() {
			UnLoadAllData();
			SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while (sqReader.Read()) {
				s_sociaty_position_info_data data = gen_item(sqReader);
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

		/// <summary>
		/// All six columns are read by name as 32-bit integers and passed to the constructor in
		/// declaration order.
		/// </summary>
		static s_sociaty_position_info_data gen_item(SqliteDataReader dataReader) {
			int m_id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int m_league_level = dataReader.GetInt32(dataReader.GetOrdinal("league_level"));
			int m_position_ID = dataReader.GetInt32(dataReader.GetOrdinal("position_ID"));
			int m_num_max = dataReader.GetInt32(dataReader.GetOrdinal("num_max"));
			int m_higher_position = dataReader.GetInt32(dataReader.GetOrdinal("higher_position"));
			int m_lower_position = dataReader.GetInt32(dataReader.GetOrdinal("lower_position"));
			s_sociaty_position_info_data data = new s_sociaty_position_info_data(m_id, m_league_level, m_position_ID, m_num_max, m_higher_position, m_lower_position);
			return data;
		}

		/// <summary>
		/// Afterwards GetDataById falls back to per-id queries until the cache is refilled.
		/// </summary>
		public static void UnLoadAllData() {
			dataMap.Clear();
		}

	}
}
