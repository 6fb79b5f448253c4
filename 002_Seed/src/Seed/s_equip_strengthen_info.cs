/*
 * Loads rows of the s_equip_strengthen_info table into immutable s_equip_strengthen_info_data
 * objects and caches them statically by id. GetDataById loads missing ids lazily through AddData.
 * The GetDataByQuery overloads forward filter, ordering and paging arrays to SelectWhere and pass
 * the reader to readData. LoadAllData must clear the cache before bulk loading, since it inserts
 * with Dictionary.Add. Every path builds objects with gen_item.
 */
using Mono.Data.Sqlite;
using Seed;
using System.Collections.Generic;
using System;

namespace Seed
{
	internal class s_equip_strengthen_info
	{
		/// <summary>
		/// Table name passed to every database call here.
		/// </summary>
		private const string tableName="s_equip_strengthen_info";
		/// <summary>
		/// Seven read-only ints per row; the field names keep the table's lowercase spelling, e.g.
		/// bigtype and itemquantity.
		/// </summary>
		public class s_equip_strengthen_info_data
		{
			public readonly int id;
			public readonly int level;
			public readonly int bigtype;
			public readonly int smalltype;
			public readonly int gold;
			public readonly int item;
			public readonly int itemquantity;

		public s_equip_strengthen_info_data(int id,int level,int bigtype,int smalltype,int gold,int item,int itemquantity)
		{
			this.id=id;
			this.level=level;
			this.bigtype=bigtype;
			this.smalltype=smalltype;
			this.gold=gold;
			this.item=item;
			this.itemquantity=itemquantity;
		}
		}
		/// <summary>
		/// Process-wide cache keyed by id, shared by every method in this class.
		/// </summary>
		public static Dictionary<int,s_equip_strengthen_info_data> dataMap = new Dictionary<int,s_equip_strengthen_info_data>();
		/// <summary>
		/// Row count from the database, regardless of cache state.
		/// </summary>
		public static int GetDataCount()
		{
			int ret = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return ret;
		}

		/// <summary>
		/// Filtered count; the three arrays are read in parallel, e.g. {"level"}, {"="}, {"3"} for
		/// a single condition.
		/// </summary>
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			int ret = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return ret;
		}

		/// <summary>
		/// Builds a one-condition id filter and caches the first row it returns, if any.
		/// </summary>
		private static bool AddData(int idParm)
		{
			string idStr = Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{idStr});

			if(!reader.Read())
			{
				return false;
			}

			s_equip_strengthen_info_data data = gen_item(reader);
			// Add throws on a key already present; the caller's ContainsKey check keeps that from
			// happening.
			dataMap.Add(data.id, data);

			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}

		/// <summary>
		/// Lazy lookup: a cached id returns at once, an uncached one costs one query, and a missing
		/// one logs and returns null without caching the miss.
		/// </summary>
		public static s_equip_strengthen_info_data GetDataById(int id)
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
		/// Turns each reader row into an object for the returned list, inserting into the cache
		/// only ids it lacks, so cached entries stay as they were.
		/// </summary>
		private static List<s_equip_strengthen_info_data> readData(SqliteDataReader reader)
		{
			List<s_equip_strengthen_info_data> dataList = new List<s_equip_strengthen_info_data>();

			while (reader.Read())
			{
				s_equip_strengthen_info_data data = gen_item(reader);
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
		/// Query with only filter arrays; no ordering or paging.
		/// </summary>
		public static List<s_equip_strengthen_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
			List<s_equip_strengthen_info_data> retList = readData(reader);
			return retList;
		}

		public static List<s_equip_strengthen_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_equip_strengthen_info_data> retList = readData(reader);
			return retList;
		}

		/// <summary>
		/// Paged query: start and count go to SelectWhere unchanged.
		/// </summary>
		public static List<s_equip_strengthen_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_equip_strengthen_info_data> retList = readData(reader);
			return retList;
		}

		public static List<s_equip_strengthen_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_equip_strengthen_info_data> retList = readData(reader);
			return retList;
		}

		/// <summary>
		/// Full reload; afterwards dataMap holds exactly the table's rows.
		/// </summary>
		public static void LoadAllData()
		{
			// Needed before the loop, since Dictionary.Add there would throw for an id left from
			// earlier loads.
			UnLoadAllData();

			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

			while (reader.Read())
			{
				s_equip_strengthen_info_data data = gen_item(reader);
				dataMap.Add(data.id, data);
			}

			App.game.dataBaseMgr.staticDBA.Close();
		}

		/// <summary>
		/// Column names here, such as bigtype and smalltype, must match the table exactly, because
		/// each is resolved through GetOrdinal.
		/// </summary>
		private static s_equip_strengthen_info_data gen_item(SqliteDataReader dataReader)
		{
			int _id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int _level = dataReader.GetInt32(dataReader.GetOrdinal("level"));
			int _bigtype = dataReader.GetInt32(dataReader.GetOrdinal("bigtype"));
			int _smalltype = dataReader.GetInt32(dataReader.GetOrdinal("smalltype"));
			int _gold = dataReader.GetInt32(dataReader.GetOrdinal("gold"));
			int _item = dataReader.GetInt32(dataReader.GetOrdinal("item"));
			int _itemquantity = dataReader.GetInt32(dataReader.GetOrdinal("itemquantity"));

			return new s_equip_strengthen_info_data(_id, _level, _bigtype, _smalltype, _gold, _item, _itemquantity);
		}

		/// <summary>
		/// Empties the cache without touching the database.
		/// </summary>
		public static void UnLoadAllData()
		{
			dataMap.Clear();
		}

	}
}
