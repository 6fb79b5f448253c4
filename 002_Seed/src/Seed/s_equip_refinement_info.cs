/*
 * Turns rows of the s_equip_refinement_info table, four integer columns each, into immutable
 * s_equip_refinement_info_data objects held in a static cache keyed by id. GetDataById serves from
 * the cache and falls back to a single-row query through AddData. GetDataByQuery and its overloads
 * run filtered queries through readData, and LoadAllData swaps the cache for the full table. All
 * row-to-object conversion goes through gen_item.
 */
using Mono.Data.Sqlite;
using Seed;
using System.Collections.Generic;
using System;

namespace Seed
{
	internal class s_equip_refinement_info
	{
		/// <summary>
		/// Table that every method in this class reads from.
		/// </summary>
		private const string tableName="s_equip_refinement_info";
		/// <summary>
		/// Read-only row of id, equipLevel, refinementMin and refinementMax, copied in by the
		/// constructor.
		/// </summary>
		public class s_equip_refinement_info_data
		{
			public readonly int id;
			public readonly int equipLevel;
			public readonly int refinementMin;
			public readonly int refinementMax;

		public s_equip_refinement_info_data(int id,int equipLevel,int refinementMin,int refinementMax)
		{
			this.id=id;
			this.equipLevel=equipLevel;
			this.refinementMin=refinementMin;
			this.refinementMax=refinementMax;
		}
		}
		/// <summary>
		/// Static id-to-row cache; its contents depend on which load methods have run and since
		/// when.
		/// </summary>
		public static Dictionary<int,s_equip_refinement_info_data> dataMap = new Dictionary<int,s_equip_refinement_info_data>();
		/// <summary>
		/// Database row count, not the number of cached rows.
		/// </summary>
		public static int GetDataCount()
		{
			int ret = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return ret;
		}

		/// <summary>
		/// Row count under a filter of parallel column, operator and value arrays.
		/// </summary>
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			int ret = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return ret;
		}

		/// <summary>
		/// Caches the row for one id and returns true, or returns false when the query yields no
		/// row.
		/// </summary>
		private static bool AddData(int idParm)
		{
			string idStr = Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{idStr});

			if(!reader.Read())
			{
				return false;
			}

			s_equip_refinement_info_data data = gen_item(reader);
			dataMap.Add(data.id, data);

			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}

		/// <summary>
		/// On a miss, AddData runs; if it finds nothing, the id is logged and null returned, so
		/// callers must handle null for ids absent from the table.
		/// </summary>
		public static s_equip_refinement_info_data GetDataById(int id)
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
		/// Reads all rows into a list and caches each new id; the first cached instance for an id
		/// is kept even when this query builds a fresh one.
		/// </summary>
		private static List<s_equip_refinement_info_data> readData(SqliteDataReader reader)
		{
			List<s_equip_refinement_info_data> dataList = new List<s_equip_refinement_info_data>();

			while (reader.Read())
			{
				s_equip_refinement_info_data data = gen_item(reader);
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
		/// Filter-only query; an empty result leaves the cache unchanged and returns an empty list.
		/// </summary>
		public static List<s_equip_refinement_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
			List<s_equip_refinement_info_data> retList = readData(reader);
			return retList;
		}

		/// <summary>
		/// Adds orderItem and orderOp, which SelectWhere receives as given.
		/// </summary>
		public static List<s_equip_refinement_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_equip_refinement_info_data> retList = readData(reader);
			return retList;
		}

		public static List<s_equip_refinement_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_equip_refinement_info_data> retList = readData(reader);
			return retList;
		}

		/// <summary>
		/// Filter, ordering and paging in a single SelectWhere call.
		/// </summary>
		public static List<s_equip_refinement_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_equip_refinement_info_data> retList = readData(reader);
			return retList;
		}

		/// <summary>
		/// Discards the cache and fills it from every row of the table.
		/// </summary>
		public static void LoadAllData()
		{
			UnLoadAllData();

			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

			while (reader.Read())
			{
				s_equip_refinement_info_data data = gen_item(reader);
				// Add rather than the indexer, so a duplicate id in the table throws here instead
				// of one row silently replacing another.
				dataMap.Add(data.id, data);
			}

			App.game.dataBaseMgr.staticDBA.Close();
		}

		/// <summary>
		/// Reads the four columns by name from the reader's current row.
		/// </summary>
		private static s_equip_refinement_info_data gen_item(SqliteDataReader dataReader)
		{
			int _id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int _equipLevel = dataReader.GetInt32(dataReader.GetOrdinal("equipLevel"));
			int _refinementMin = dataReader.GetInt32(dataReader.GetOrdinal("refinementMin"));
			int _refinementMax = dataReader.GetInt32(dataReader.GetOrdinal("refinementMax"));

			return new s_equip_refinement_info_data(_id, _equipLevel, _refinementMin, _refinementMax);
		}

		/// <summary>
		/// Clears the cache so rows are loaded afresh on later access.
		/// </summary>
		public static void UnLoadAllData()
		{
			dataMap.Clear();
		}

	}
}
