/*
 * Caches rows of the s_battle_activities_info table, read from the static SQLite database through
 * App.game.dataBaseMgr.staticDBA, as immutable s_battle_activities_info_data objects in the static
 * dataMap keyed by id. GetDataById reads through the cache and calls AddData on a miss, and
 * AddData closes staticDBA whether or not the row is found. The GetDataByQuery overloads pass a
 * filtered SELECT * to readData, which adds unseen ids to the cache and returns every row.
 * LoadAllData clears the cache and reloads the full table, and gen_item maps eleven named columns
 * to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Seed
{
	internal class s_battle_activities_info
    {
		private const string tableName = "s_battle_activities_info";

        public s_battle_activities_info() { }

		/// <summary>
		/// The shared cache: one object per id, kept until UnLoadAllData or LoadAllData clears it,
		/// and public, so callers can alter it directly.
		/// </summary>
		public static Dictionary<int, s_battle_activities_info_data> dataMap = new Dictionary<int, s_battle_activities_info_data>();

		/// <summary>
		/// 获取表中数据条数
		/// </summary>
		/// <returns>int</returns>
		public static int GetDataCount()
		{
			// Counts the rows in the database table, independent of the cache.
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}

        /// <summary>
        /// col, op and value are parallel arrays of conditions, for example {"area"}, {"="}, {"1"}
        /// for rows whose area is 1.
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
			// The id is converted to a string because SelectWhere expects string condition values;
			// for example, 15 becomes "15".
			string id = System.Convert.ToString(idParm);
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { id });
			if (dataReader.Read() == false)
			{
				// On a miss, the connection is closed before returning false, and nothing is
				// cached.
				App.game.dataBaseMgr.staticDBA.Close();
				return false;
			}
			s_battle_activities_info.s_battle_activities_info_data data = gen_item(dataReader);
			// Reached only when GetDataById found the id absent, so Add meets no existing key.
			dataMap.Add(data.id, data);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}

		/// <summary>
		/// 根据主键获取一行数据
		/// </summary>
		/// <returns>s_battle_activities_info_data</returns>
		public static s_battle_activities_info.s_battle_activities_info_data GetDataById(int id)
		{
			// AddData runs only for uncached ids. A found row is stored and returned, while a
			// missing one is logged and returns null, and it is queried again on the next call.
			if (dataMap.ContainsKey(id) == false && AddData(id) == false)
			{
				Debuger.Log("this id cant be found: " + id);
				return null;
			}
			return dataMap[id];
		}

		private static System.Collections.Generic.List<s_battle_activities_info.s_battle_activities_info_data> readData(Mono.Data.Sqlite.SqliteDataReader reader)
		{
			System.Collections.Generic.List<s_battle_activities_info.s_battle_activities_info_data> list = new System.Collections.Generic.List<s_battle_activities_info.s_battle_activities_info_data>();
			while (reader.Read())
			{
				s_battle_activities_info.s_battle_activities_info_data data = gen_item(reader);
				// Cached entries win: a previously stored object for the same id is kept, while
				// the list gets the newly built one.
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
		public static System.Collections.Generic.List<s_battle_activities_info.s_battle_activities_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
            // Selects every column, as gen_item needs all eleven by name.
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);
			System.Collections.Generic.List<s_battle_activities_info.s_battle_activities_info_data> list = readData(dataReader);
			return list;
		}

        public static System.Collections.Generic.List<s_battle_activities_info.s_battle_activities_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            // orderItem and orderOp are forwarded to SelectWhere to order the results.
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);
            System.Collections.Generic.List<s_battle_activities_info.s_battle_activities_info_data> list = readData(dataReader);
            return list;
        }

        public static System.Collections.Generic.List<s_battle_activities_info.s_battle_activities_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            // start and count are forwarded to SelectWhere to limit the rows returned.
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);
            System.Collections.Generic.List<s_battle_activities_info.s_battle_activities_info_data> list = readData(dataReader);
            return list;
        }

        public static System.Collections.Generic.List<s_battle_activities_info.s_battle_activities_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
            System.Collections.Generic.List<s_battle_activities_info.s_battle_activities_info_data> list = readData(dataReader);
            return list;
        }

		/// <summary>
		/// 加载表中全部数据
		/// </summary>
		public static void LoadAllData()
		{
            // Clearing first makes LoadAllData repeatable without duplicate-key exceptions from an
            // earlier load or from lazily cached rows.
            UnLoadAllData();
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while (dataReader.Read())
			{
				s_battle_activities_info.s_battle_activities_info_data data = gen_item(dataReader);
				// A repeated id in the table makes Add throw and leaves the cache only partly
				// loaded.
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

        private static s_battle_activities_info_data gen_item(Mono.Data.Sqlite.SqliteDataReader dataReader)
        {
            // Each column is found by name, so table order is irrelevant, but a missing column
            // makes GetOrdinal throw and a type mismatch makes the getter throw.
            int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            string function = dataReader.GetString(dataReader.GetOrdinal("function"));
            // name, details, button and rewards are read as integers; function, image, icon,
            // guildIcon and ui are read as strings, all stored as read.
            int name = dataReader.GetInt32(dataReader.GetOrdinal("name"));
            string image = dataReader.GetString(dataReader.GetOrdinal("image"));
            string icon = dataReader.GetString(dataReader.GetOrdinal("icon"));
            string guildIcon = dataReader.GetString(dataReader.GetOrdinal("guildIcon"));
            int details = dataReader.GetInt32(dataReader.GetOrdinal("details"));
            int button = dataReader.GetInt32(dataReader.GetOrdinal("button"));
            int rewards = dataReader.GetInt32(dataReader.GetOrdinal("rewards"));
            int area = dataReader.GetInt32(dataReader.GetOrdinal("area"));
            string ui = dataReader.GetString(dataReader.GetOrdinal("ui"));
            // The argument order must follow the constructor's parameter list, because several
            // adjacent parameters share a type and a swap would still compile.
            return new s_battle_activities_info.s_battle_activities_info_data(id, function, name, image, icon, guildIcon, details, button, rewards, area, ui);
        }

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }

		/// <summary>
		/// An immutable row: every field is readonly and assigned once in the constructor.
		/// </summary>
		public class s_battle_activities_info_data
		{
            //id编号
			public readonly int id;
            //功能
			public readonly string function;
            //名称
			public readonly int name;
            //图片
			public readonly string image;
            //icon
			public readonly string icon;
            //入口图标
			public readonly string guildIcon;
            //详情
			public readonly int details;
            //按钮文字
			public readonly int button;
            //奖励描述
			public readonly int rewards;
            //活动
			public readonly int area;
            //功能UI
			public readonly string ui;

			public s_battle_activities_info_data(
			int id,
			string function,
			int name,
			string image,
			string icon,
			string guildIcon,
			int details,
			int button,
			int rewards,
			int area,
			string ui)
			{
				this.id = id;
				this.function = function;
				this.name = name;
				this.image = image;
				this.icon = icon;
				this.guildIcon = guildIcon;
				this.details = details;
				this.button = button;
				this.rewards = rewards;
				this.area = area;
				this.ui = ui;
			}
		}
	}	
}
