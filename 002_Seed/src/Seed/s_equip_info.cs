/*
 * Serves rows of the s_equip_info table from the game's static SQLite database as immutable
 * s_equip_info_data objects, and caches them in a shared static dictionary keyed by id.
 * GetDataById fills that cache one row at a time on demand. LoadAllData replaces the whole cache
 * with the full table. The GetDataByQuery overloads return filtered lists and also cache any rows
 * not yet present. All rows become objects through gen_item, and LoadAllData, readData and a
 * successful AddData call staticDBA.Close() once they have read their rows.
 */
using Mono.Data.Sqlite;
using Seed;
using System.Collections.Generic;
using System;

namespace Seed
{
	internal class s_equip_info
	{
		/// <summary>
		/// Table name used by every query in this class; gen_item expects the table to have the
		/// eleven columns it reads by name.
		/// </summary>
		private const string tableName="s_equip_info";
		/// <summary>
		/// One table row held in read-only fields; the constructor copies each argument into the
		/// field of the same name, so an instance never changes after gen_item builds it.
		/// </summary>
		public class s_equip_info_data
		{
			public readonly int id;
			public readonly int profession;
			public readonly int bigType;
			public readonly int smallType;
			public readonly int powerLv;
			public readonly string icons;
			public readonly string iconColor;
			public readonly string iconGrey;
			public readonly string additionProperties;
			public readonly string additionValues;
			public readonly int fighting;

		public s_equip_info_data(int id,int profession,int bigType,int smallType,int powerLv,string icons,string iconColor,string iconGrey,string additionProperties,string additionValues,int fighting)
		{
			this.id=id;
			this.profession=profession;
			this.bigType=bigType;
			this.smallType=smallType;
			this.powerLv=powerLv;
			this.icons=icons;
			this.iconColor=iconColor;
			this.iconGrey=iconGrey;
			this.additionProperties=additionProperties;
			this.additionValues=additionValues;
			this.fighting=fighting;
		}
		}
		/// <summary>
		/// Shared cache from id to row object, filled lazily by GetDataById, in bulk by LoadAllData
		/// and as a side effect of GetDataByQuery; code reading it directly sees only the rows
		/// loaded so far.
		/// </summary>
		public static Dictionary<int,s_equip_info_data> dataMap = new Dictionary<int,s_equip_info_data>();
		/// <summary>
		/// Asks the database for the table's row count without touching the cache, so the result
		/// can exceed dataMap.Count until LoadAllData has run.
		/// </summary>
		public static int GetDataCount()
		{
			int ret = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return ret;
		}

		/// <summary>
		/// Counts rows matching a filter given as parallel arrays of column, operator and value, in
		/// the same shape AddData builds, e.g. {"id"}, {"="}, {"42"}.
		/// </summary>
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			int ret = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return ret;
		}

		/// <summary>
		/// Loads one row by id into the cache and reports whether it exists; only the first row the
		/// reader yields is used.
		/// </summary>
		private static bool AddData(int idParm)
		{
			string idStr = Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{idStr});

			if(!reader.Read())
			{
				return false;
			}

			s_equip_info_data data = gen_item(reader);
			// Dictionary.Add throws on a duplicate key, so this relies on GetDataById having
			// checked that the id is not cached yet.
			dataMap.Add(data.id, data);

			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}

		/// <summary>
		/// A cache hit returns the stored object; a miss calls AddData once. E.g. the first call
		/// with 42 queries the table and caches row 42, and later calls return that same instance
		/// without a query. An unknown id is logged and gives null, and since nothing is cached for
		/// it, each later call queries again.
		/// </summary>
		public static s_equip_info_data GetDataById(int id)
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
		/// Drains a query reader into a new list; a row whose id is already cached is still listed
		/// but leaves the cached entry in place, so the list can hold a different instance than
		/// GetDataById returns for that id.
		/// </summary>
		private static List<s_equip_info_data> readData(SqliteDataReader reader)
		{
			List<s_equip_info_data> dataList = new List<s_equip_info_data>();

			while (reader.Read())
			{
				s_equip_info_data data = gen_item(reader);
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
		/// Filtered query over all columns; gives an empty list when nothing matches.
		/// </summary>
		public static List<s_equip_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
			List<s_equip_info_data> retList = readData(reader);
			return retList;
		}

		/// <summary>
		/// Like the filter-only overload, with orderItem and orderOp passed to SelectWhere so the
		/// list follows the database's ordering.
		/// </summary>
		public static List<s_equip_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_equip_info_data> retList = readData(reader);
			return retList;
		}

		public static List<s_equip_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_equip_info_data> retList = readData(reader);
			return retList;
		}

		public static List<s_equip_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_equip_info_data> retList = readData(reader);
			return retList;
		}

		public static void LoadAllData()
		{
			// Clearing first is required because the loop below uses Dictionary.Add, which would
			// throw for any id already cached by an earlier lookup or query.
			UnLoadAllData();

			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

			while (reader.Read())
			{
				s_equip_info_data data = gen_item(reader);
				dataMap.Add(data.id, data);
			}

			App.game.dataBaseMgr.staticDBA.Close();
		}

		/// <summary>
		/// Builds an object from the reader's current row, finding each column by name through
		/// GetOrdinal, so the table's column order does not matter but the names must match
		/// exactly.
		/// </summary>
		private static s_equip_info_data gen_item(SqliteDataReader dataReader)
		{
			int _id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int _profession = dataReader.GetInt32(dataReader.GetOrdinal("profession"));
			int _bigType = dataReader.GetInt32(dataReader.GetOrdinal("bigType"));
			int _smallType = dataReader.GetInt32(dataReader.GetOrdinal("smallType"));
			int _powerLv = dataReader.GetInt32(dataReader.GetOrdinal("powerLv"));
			string _icons = dataReader.GetString(dataReader.GetOrdinal("icons"));
			string _iconColor = dataReader.GetString(dataReader.GetOrdinal("iconColor"));
			string _iconGrey = dataReader.GetString(dataReader.GetOrdinal("iconGrey"));
			string _additionProperties = dataReader.GetString(dataReader.GetOrdinal("additionProperties"));
			string _additionValues = dataReader.GetString(dataReader.GetOrdinal("additionValues"));
			int _fighting = dataReader.GetInt32(dataReader.GetOrdinal("fighting"));

			return new s_equip_info_data(_id, _profession, _bigType, _smallType, _powerLv, _icons, _iconColor, _iconGrey, _additionProperties, _additionValues, _fighting);
		}

		/// <summary>
		/// Empties the cache; later GetDataById calls go back to the database for each id.
		/// </summary>
		public static void UnLoadAllData()
		{
			dataMap.Clear();
		}

	}
}
