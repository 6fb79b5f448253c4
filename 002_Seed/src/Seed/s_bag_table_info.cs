/*
 * Caches rows of s_bag_table_info, each holding an id, an integer text column and a levemin
 * string, read from the static SQLite database through App.game.dataBaseMgr.staticDBA. Lookups by
 * id go to dataMap first and fall back to a single-row query in AddData. Filtered queries return
 * every matching row and add unseen ids to the same cache, while LoadAllData clears the cache and
 * reloads it from the full table. The data objects are immutable and are built only in gen_item.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Seed
{
	internal class s_bag_table_info
    {
		private const string tableName = "s_bag_table_info";

        public s_bag_table_info() { }

		/// <summary>
		/// A shared static cache keyed by id. It is public, so any caller can read or change it,
		/// and it is cleared only by UnLoadAllData or LoadAllData.
		/// </summary>
		public static Dictionary<int, s_bag_table_info_data> dataMap = new Dictionary<int, s_bag_table_info_data>();

		/// <summary>
		/// 获取表中数据条数
		/// </summary>
		/// <returns>int</returns>
		public static int GetDataCount()
		{
			// Reads the row count from the database; cached entries have no effect on it.
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}

        /// <summary>
        /// Filtered count; col, op and value are parallel arrays, one condition per index, such as
        /// {"id"}, {"="}, {"2"}.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return count;
        }

		/// <summary>
		/// 根据主键从表中获取一条数据
		/// </summary>
		/// <returns>bool</returns>
		private static bool AddData(int idParm)
		{
			string id = System.Convert.ToString(idParm);
            // Queries all columns WHERE id = the converted id; for example, 2 becomes the text
            // "2".
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { id });
			// With no matching row, the method returns false and leaves dataMap unchanged.
			if (dataReader.Read() == false)
			{
				return false;
			}
			s_bag_table_info.s_bag_table_info_data data = gen_item(dataReader);
			// Add would throw if the id were already present. That cannot happen through
			// GetDataById, which calls this method only when ContainsKey is false.
			dataMap.Add(data.id, data);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}

		/// <summary>
		/// 根据主键获取一行数据
		/// </summary>
		/// <returns>s_bag_table_info_data</returns>
		public static s_bag_table_info.s_bag_table_info_data GetDataById(int id)
		{
			// A cached id returns without any database access. An uncached id costs one query, and
			// an id missing from the table costs one query on every call.
			if (dataMap.ContainsKey(id) == false && AddData(id) == false)
			{
				Debuger.Log("this id cant be found: " + id);
				return null;
			}
			return dataMap[id];
		}

		private static System.Collections.Generic.List<s_bag_table_info.s_bag_table_info_data> readData(Mono.Data.Sqlite.SqliteDataReader reader)
		{
			System.Collections.Generic.List<s_bag_table_info.s_bag_table_info_data> list = new System.Collections.Generic.List<s_bag_table_info.s_bag_table_info_data>();
			while (reader.Read())
			{
				s_bag_table_info.s_bag_table_info_data data = gen_item(reader);
				// An existing cache entry is left in place, yet the list receives the fresh
				// object, so the two can be different instances.
				if (dataMap.ContainsKey(data.id) == false)
				{
					dataMap.Add(data.id, data);
				}
                list.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return list;
		}

		/// <summary>
		/// 查表中符合条件的数据
		/// </summary>
		/// <returns>List</returns>
		public static System.Collections.Generic.List<s_bag_table_info.s_bag_table_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);
			System.Collections.Generic.List<s_bag_table_info.s_bag_table_info_data> list = readData(dataReader);
			return list;
		}

        public static System.Collections.Generic.List<s_bag_table_info.s_bag_table_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            // The ordering arrays are forwarded unchanged to SelectWhere.
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);
            System.Collections.Generic.List<s_bag_table_info.s_bag_table_info_data> list = readData(dataReader);
            return list;
        }

        public static System.Collections.Generic.List<s_bag_table_info.s_bag_table_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            // start and count are forwarded to SelectWhere to page through the matching rows.
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);
            System.Collections.Generic.List<s_bag_table_info.s_bag_table_info_data> list = readData(dataReader);
            return list;
        }

        public static System.Collections.Generic.List<s_bag_table_info.s_bag_table_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
            System.Collections.Generic.List<s_bag_table_info.s_bag_table_info_data> list = readData(dataReader);
            return list;
        }

		/// <summary>
		/// 加载表中全部数据
		/// </summary>
		public static void LoadAllData()
		{
            // Emptying the cache first avoids duplicate-key exceptions for ids cached by earlier
            // lookups.
            UnLoadAllData();
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while (dataReader.Read())
			{
				s_bag_table_info.s_bag_table_info_data data = gen_item(dataReader);
				// A repeated id in the table throws here and ends the load with only some rows
				// cached.
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

        private static s_bag_table_info_data gen_item(Mono.Data.Sqlite.SqliteDataReader dataReader)
        {
            int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            // text is read as an integer and levemin as a string, so the column types must match
            // these getters.
            int text = dataReader.GetInt32(dataReader.GetOrdinal("text"));
            string levemin = dataReader.GetString(dataReader.GetOrdinal("levemin"));
            return new s_bag_table_info.s_bag_table_info_data(id, text, levemin);
        }

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }

		/// <summary>
		/// An immutable row with three readonly fields set by the constructor.
		/// </summary>
		public class s_bag_table_info_data
		{
			public readonly int id;
			public readonly int text;
			public readonly string levemin;

			public s_bag_table_info_data(
			int id,
			int text,
			string levemin)
			{
				this.id = id;
				this.text = text;
				this.levemin = levemin;

			}
		}
	}	
}
