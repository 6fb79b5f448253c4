/*
 * Maps rows of the s_equip_synthesis_info table, ten integer columns each, to immutable
 * s_equip_synthesis_info_data objects kept in a static cache keyed by id. GetDataById fills the
 * cache one id at a time through AddData. LoadAllData replaces its contents with the whole table.
 * The four GetDataByQuery overloads differ only in which of ordering and paging they forward to
 * SelectWhere, and all of them go through readData, which caches rows not yet present. gen_item is
 * the single conversion from reader row to object.
 */
using Mono.Data.Sqlite;
using Seed;
using System.Collections.Generic;
using System;

namespace Seed
{
	internal class s_equip_synthesis_info
	{
		/// <summary>
		/// Table queried by every method below.
		/// </summary>
		private const string tableName="s_equip_synthesis_info";
		/// <summary>
		/// Read-only row of ten ints; the numbered names such as equipId1 and equipId2 are separate
		/// columns, each copied by the constructor.
		/// </summary>
		public class s_equip_synthesis_info_data
		{
			public readonly int id;
			public readonly int equipId1;
			public readonly int equipId2;
			public readonly int synthesisPaperId;
			public readonly int synthesisPaperNum;
			public readonly int synthesisMaterialId1;
			public readonly int synthesisNum1;
			public readonly int refinementPaperId;
			public readonly int refinementMaterialId1;
			public readonly int refinementNum1;

		public s_equip_synthesis_info_data(int id,int equipId1,int equipId2,int synthesisPaperId,int synthesisPaperNum,int synthesisMaterialId1,int synthesisNum1,int refinementPaperId,int refinementMaterialId1,int refinementNum1)
		{
			this.id=id;
			this.equipId1=equipId1;
			this.equipId2=equipId2;
			this.synthesisPaperId=synthesisPaperId;
			this.synthesisPaperNum=synthesisPaperNum;
			this.synthesisMaterialId1=synthesisMaterialId1;
			this.synthesisNum1=synthesisNum1;
			this.refinementPaperId=refinementPaperId;
			this.refinementMaterialId1=refinementMaterialId1;
			this.refinementNum1=refinementNum1;
		}
		}
		/// <summary>
		/// Shared static cache from id to row; it starts empty and grows as rows are loaded.
		/// </summary>
		public static Dictionary<int,s_equip_synthesis_info_data> dataMap = new Dictionary<int,s_equip_synthesis_info_data>();
		/// <summary>
		/// Counts all rows in the database table, whether cached or not.
		/// </summary>
		public static int GetDataCount()
		{
			int ret = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return ret;
		}

		/// <summary>
		/// Filtered count using parallel column, operator and value arrays.
		/// </summary>
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			int ret = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return ret;
		}

		/// <summary>
		/// Single-row loader for GetDataById: queries id = idParm, caches the first row found, and
		/// returns false if there is none.
		/// </summary>
		private static bool AddData(int idParm)
		{
			string idStr = Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{idStr});

			if(!reader.Read())
			{
				return false;
			}

			s_equip_synthesis_info_data data = gen_item(reader);
			// Reached only for ids GetDataById found uncached, so the Add cannot collide.
			dataMap.Add(data.id, data);

			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}

		/// <summary>
		/// Returns the cached row or loads it; e.g. asking for an id not in the table logs it and
		/// returns null, and asking again queries the table again because misses are not stored.
		/// </summary>
		public static s_equip_synthesis_info_data GetDataById(int id)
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
		/// Builds one object per reader row for the list and caches the ids not already present,
		/// leaving earlier cached instances in place.
		/// </summary>
		private static List<s_equip_synthesis_info_data> readData(SqliteDataReader reader)
		{
			List<s_equip_synthesis_info_data> dataList = new List<s_equip_synthesis_info_data>();

			while (reader.Read())
			{
				s_equip_synthesis_info_data data = gen_item(reader);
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
		/// Filter-only variant; all columns are selected with "*".
		/// </summary>
		public static List<s_equip_synthesis_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
			List<s_equip_synthesis_info_data> retList = readData(reader);
			return retList;
		}

		/// <summary>
		/// Forwards orderItem and orderOp to SelectWhere, which decides the resulting order.
		/// </summary>
		public static List<s_equip_synthesis_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_equip_synthesis_info_data> retList = readData(reader);
			return retList;
		}

		/// <summary>
		/// Forwards start and count to SelectWhere for paging.
		/// </summary>
		public static List<s_equip_synthesis_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_equip_synthesis_info_data> retList = readData(reader);
			return retList;
		}

		/// <summary>
		/// Variant passing filter, ordering and paging together.
		/// </summary>
		public static List<s_equip_synthesis_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_equip_synthesis_info_data> retList = readData(reader);
			return retList;
		}

		/// <summary>
		/// Refills the cache with every row of the table.
		/// </summary>
		public static void LoadAllData()
		{
			// Clears first because Dictionary.Add in the loop throws for ids left from lazy loads
			// or queries.
			UnLoadAllData();

			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

			while (reader.Read())
			{
				s_equip_synthesis_info_data data = gen_item(reader);
				dataMap.Add(data.id, data);
			}

			App.game.dataBaseMgr.staticDBA.Close();
		}

		/// <summary>
		/// Reads all ten columns by name from the current row, so column order in the table does
		/// not matter.
		/// </summary>
		private static s_equip_synthesis_info_data gen_item(SqliteDataReader dataReader)
		{
			int _id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int _equipId1 = dataReader.GetInt32(dataReader.GetOrdinal("equipId1"));
			int _equipId2 = dataReader.GetInt32(dataReader.GetOrdinal("equipId2"));
			int _synthesisPaperId = dataReader.GetInt32(dataReader.GetOrdinal("synthesisPaperId"));
			int _synthesisPaperNum = dataReader.GetInt32(dataReader.GetOrdinal("synthesisPaperNum"));
			int _synthesisMaterialId1 = dataReader.GetInt32(dataReader.GetOrdinal("synthesisMaterialId1"));
			int _synthesisNum1 = dataReader.GetInt32(dataReader.GetOrdinal("synthesisNum1"));
			int _refinementPaperId = dataReader.GetInt32(dataReader.GetOrdinal("refinementPaperId"));
			int _refinementMaterialId1 = dataReader.GetInt32(dataReader.GetOrdinal("refinementMaterialId1"));
			int _refinementNum1 = dataReader.GetInt32(dataReader.GetOrdinal("refinementNum1"));

			return new s_equip_synthesis_info_data(_id, _equipId1, _equipId2, _synthesisPaperId, _synthesisPaperNum, _synthesisMaterialId1, _synthesisNum1, _refinementPaperId, _refinementMaterialId1, _refinementNum1);
		}

		/// <summary>
		/// Empties the shared cache; the next access reloads rows from the database.
		/// </summary>
		public static void UnLoadAllData()
		{
			dataMap.Clear();
		}

	}
}
