/*
 * Loads rows of the s_auto_display_info table, each an id with a frame string, from the static
 * SQLite database and caches them in the static dataMap keyed by id. GetDataById reads through the
 * cache and queries a single row on a miss. The GetDataByQuery overloads run filtered SELECT *
 * queries whose rows pass through readData into the cache, and LoadAllData rebuilds the cache from
 * the whole table. gen_item turns the current reader row into an immutable
 * s_auto_display_info_data.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Seed
{
	internal class s_auto_display_info
    {
		private const string tableName = "s_auto_display_info";

        public s_auto_display_info() { }

		/// <summary>
		/// A static cache shared by all callers. Entries persist until UnLoadAllData or a
		/// LoadAllData call clears it.
		/// </summary>
		public static Dictionary<int, s_auto_display_info_data> dataMap = new Dictionary<int, s_auto_display_info_data>();

		/// <summary>
		/// 获取表中数据条数
		/// </summary>
		/// <returns>int</returns>
		public static int GetDataCount()
		{
			// Counts every row of the table in the database, not the cached entries.
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}

        /// <summary>
        /// Counts matching rows in the database, with col, op and value as parallel condition
        /// arrays such as {"id"}, {"="}, {"3"}.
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
			// The id is passed as text because SelectWhere's condition values are strings.
			string id = System.Convert.ToString(idParm);
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { id });
			// An id with no matching row returns false and nothing is cached.
			if (dataReader.Read() == false)
			{
				return false;
			}
			s_auto_display_info.s_auto_display_info_data data = gen_item(dataReader);
			// Reached only after GetDataById has found the key absent, so Add does not meet an
			// existing id.
			dataMap.Add(data.id, data);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}

		/// <summary>
		/// 根据主键获取一行数据
		/// </summary>
		/// <returns>s_auto_display_info_data</returns>
		public static s_auto_display_info.s_auto_display_info_data GetDataById(int id)
		{
			// Example: GetDataById(12) on an empty cache runs AddData. If row 12 exists, it is
			// cached and returned; otherwise null is returned, and the next call queries again.
			if (dataMap.ContainsKey(id) == false && AddData(id) == false)
			{
				Debuger.Log("this id cant be found: " + id);
				return null;
			}
			return dataMap[id];
		}

		private static System.Collections.Generic.List<s_auto_display_info.s_auto_display_info_data> readData(Mono.Data.Sqlite.SqliteDataReader reader)
		{
			System.Collections.Generic.List<s_auto_display_info.s_auto_display_info_data> list = new System.Collections.Generic.List<s_auto_display_info.s_auto_display_info_data>();
			while (reader.Read())
			{
				s_auto_display_info.s_auto_display_info_data data = gen_item(reader);
				// The first object seen for an id stays in the cache, but the returned list still
				// holds the newly read object for every row.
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
		public static System.Collections.Generic.List<s_auto_display_info.s_auto_display_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
            // Selects all columns, since gen_item reads id and frame by name.
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);
			System.Collections.Generic.List<s_auto_display_info.s_auto_display_info_data> list = readData(dataReader);
			return list;
		}

        public static System.Collections.Generic.List<s_auto_display_info.s_auto_display_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);
            System.Collections.Generic.List<s_auto_display_info.s_auto_display_info_data> list = readData(dataReader);
            return list;
        }

        /// <summary>
        /// start and count are handed to SelectWhere to limit which matching rows come back.
        /// </summary>
        public static System.Collections.Generic.List<s_auto_display_info.s_auto_display_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);
            System.Collections.Generic.List<s_auto_display_info.s_auto_display_info_data> list = readData(dataReader);
            return list;
        }

        public static System.Collections.Generic.List<s_auto_display_info.s_auto_display_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
            System.Collections.Generic.List<s_auto_display_info.s_auto_display_info_data> list = readData(dataReader);
            return list;
        }

		/// <summary>
		/// 加载表中全部数据
		/// </summary>
		public static void LoadAllData()
		{
            // Clears first, so a second LoadAllData does not hit duplicate keys left by the
            // previous load.
            UnLoadAllData();
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while (dataReader.Read())
			{
				s_auto_display_info.s_auto_display_info_data data = gen_item(dataReader);
				// A repeated id in the table makes Add throw and leaves the cache partly filled.
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

        private static s_auto_display_info_data gen_item(Mono.Data.Sqlite.SqliteDataReader dataReader)
        {
            int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            // frame is stored exactly as read, with no parsing; a missing column makes GetOrdinal
            // throw.
            string frame = dataReader.GetString(dataReader.GetOrdinal("frame"));
            return new s_auto_display_info.s_auto_display_info_data(id, frame);
        }

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }

		/// <summary>
		/// An immutable pair whose fields are set once in the constructor.
		/// </summary>
		public class s_auto_display_info_data
		{
			public readonly int id;
			public readonly string frame;

			public s_auto_display_info_data(
			int id,
			string frame)
			{
				this.id = id;
				this.frame = frame;

			}
		}
	}	
}
