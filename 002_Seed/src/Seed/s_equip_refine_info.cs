/*
 * Reads the s_equip_refine_info table of the static SQLite database into immutable
 * s_equip_refine_info_data objects and keeps them in a static dictionary keyed by id. Lookups by
 * id load single rows on first use through AddData. LoadAllData clears the cache and reloads every
 * row. Query methods pass filters, ordering and paging to SelectWhere and cache rows they have not
 * seen. gen_item is the one place where reader columns are mapped to fields.
 */
using Mono.Data.Sqlite;
using Seed;
using System.Collections.Generic;
using System;

namespace Seed
{
	internal class s_equip_refine_info
	{
		/// <summary>
		/// Name of the table that every count, lookup and query here targets.
		/// </summary>
		private const string tableName="s_equip_refine_info";
		/// <summary>
		/// Immutable row: eight ints and one string, all set once by the constructor below.
		/// </summary>
		public class s_equip_refine_info_data
		{
			public readonly int id;
			public readonly int requireCareer;
			public readonly int type;
			public readonly int level;
			public readonly int exp;
			public readonly string icon;
			public readonly int icon_number;
			public readonly int properties;
			public readonly int value;

		public s_equip_refine_info_data(int id,int requireCareer,int type,int level,int exp,string icon,int icon_number,int properties,int value)
		{
			this.id=id;
			this.requireCareer=requireCareer;
			this.type=type;
			this.level=level;
			this.exp=exp;
			this.icon=icon;
			this.icon_number=icon_number;
			this.properties=properties;
			this.value=value;
		}
		}
		/// <summary>
		/// Cache shared by all callers; holds only the rows loaded so far by GetDataById,
		/// GetDataByQuery or LoadAllData.
		/// </summary>
		public static Dictionary<int,s_equip_refine_info_data> dataMap = new Dictionary<int,s_equip_refine_info_data>();
		/// <summary>
		/// Total rows in the table as counted by the database, independent of what is cached.
		/// </summary>
		public static int GetDataCount()
		{
			int ret = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return ret;
		}

		/// <summary>
		/// Counts matching rows; col, op and value are parallel arrays, one entry per condition.
		/// </summary>
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			int ret = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return ret;
		}

		/// <summary>
		/// Queries by id, formatted as text, e.g. 7 becomes "7"; on a hit it caches the first row
		/// and closes the database access.
		/// </summary>
		private static bool AddData(int idParm)
		{
			string idStr = Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{idStr});

			if(!reader.Read())
			{
				return false;
			}

			s_equip_refine_info_data data = gen_item(reader);
			// Safe from duplicate-key exceptions only because GetDataById calls this after finding
			// the id absent.
			dataMap.Add(data.id, data);

			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}

		/// <summary>
		/// Returns the cached row, loading it on a miss; null means the id is not in the table, and
		/// such misses are not remembered, so repeated calls repeat the query.
		/// </summary>
		public static s_equip_refine_info_data GetDataById(int id)
		{
			if ( !dataMap.ContainsKey(id) )
			{
				if (!AddData(id)) 
				{
					Debuger.Log("this id cant be found: " + id);
					return null;
				}
			}
			return dataMap[id];
		}

		/// <summary>
		/// Collects every row of the reader into the returned list while caching only ids not yet
		/// present, so an existing cache entry is never replaced.
		/// </summary>
		private static List<s_equip_refine_info_data> readData(SqliteDataReader reader)
		{
			List<s_equip_refine_info_data> dataList = new List<s_equip_refine_info_data>();

			while (reader.Read())
			{
				s_equip_refine_info_data data = gen_item(reader);
				if ( !dataMap.ContainsKey(data.id) )
				{
					dataMap.Add(data.id, data);
				}
				dataList.Add(data);
			}

			App.game.dataBaseMgr.staticDBA.Close();

			return dataList;
		}


		/// <summary>
		/// Filter-only query; the list order is whatever SelectWhere yields.
		/// </summary>
		public static List<s_equip_refine_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
			List<s_equip_refine_info_data> retList = readData(reader);
			return retList;
		}

		public static List<s_equip_refine_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_equip_refine_info_data> retList = readData(reader);
			return retList;
		}

		/// <summary>
		/// Filter plus start and count, handed unchanged to SelectWhere.
		/// </summary>
		public static List<s_equip_refine_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_equip_refine_info_data> retList = readData(reader);
			return retList;
		}

		public static List<s_equip_refine_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_equip_refine_info_data> retList = readData(reader);
			return retList;
		}

		/// <summary>
		/// Reloads the full table into the cache.
		/// </summary>
		public static void LoadAllData()
		{
			// Without this clear, Dictionary.Add in the loop would throw on the first id cached
			// earlier.
			UnLoadAllData();

			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

			while (reader.Read())
			{
				s_equip_refine_info_data data = gen_item(reader);
				dataMap.Add(data.id, data);
			}

			App.game.dataBaseMgr.staticDBA.Close();
		}

		/// <summary>
		/// Maps the current row to an object by column name; a renamed column in the table breaks
		/// this lookup for every load path.
		/// </summary>
		private static s_equip_refine_info_data gen_item(SqliteDataReader dataReader)
		{
			int _id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int _requireCareer = dataReader.GetInt32(dataReader.GetOrdinal("requireCareer"));
			int _type = dataReader.GetInt32(dataReader.GetOrdinal("type"));
			int _level = dataReader.GetInt32(dataReader.GetOrdinal("level"));
			int _exp = dataReader.GetInt32(dataReader.GetOrdinal("exp"));
			string _icon = dataReader.GetString(dataReader.GetOrdinal("icon"));
			int _icon_number = dataReader.GetInt32(dataReader.GetOrdinal("icon_number"));
			int _properties = dataReader.GetInt32(dataReader.GetOrdinal("properties"));
			int _value = dataReader.GetInt32(dataReader.GetOrdinal("value"));

			return new s_equip_refine_info_data(_id, _requireCareer, _type, _level, _exp, _icon, _icon_number, _properties, _value);
		}

		/// <summary>
		/// Drops every cached row; nothing else is reset.
		/// </summary>
		public static void UnLoadAllData()
		{
			dataMap.Clear();
		}

	}
}
