/*
 * Supplies rows of the s_home_seed_info table as immutable s_home_seed_info_data objects and
 * caches them in a static dictionary keyed by id. A lookup by id checks that dictionary and
 * queries a single row only on a miss. Filtered queries return lists and cache ids not yet seen,
 * and LoadAllData replaces the dictionary contents with the whole table. Every path converts rows
 * to objects through gen_item.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using Seed.DB;

namespace Seed{
internal class s_home_seed_info
{
	private const string tableName = "s_home_seed_info";
	
	public s_home_seed_info()
	{
	}
	
	/// <summary>
	/// Mixes integer and text columns; the text columns are kept exactly as read, with no parsing
	/// here.
	/// </summary>
	public class s_home_seed_info_data
	{
		public readonly int id;
		public readonly string state1;
		public readonly int need_home_level;
		public readonly int need_land_level;
		public readonly int grow_time;
		public readonly string state2;
		public readonly int harvest_time;
		public readonly string state3;
		public readonly string harvest_item_id;

		public s_home_seed_info_data(int id, string state1, int need_home_level, int need_land_level, int grow_time, string state2, int harvest_time, string state3, string harvest_item_id){
			this.id = id;
			this.state1 = state1;
			this.need_home_level = need_home_level;
			this.need_land_level = need_land_level;
			this.grow_time = grow_time;
			this.state2 = state2;
			this.harvest_time = harvest_time;
			this.state3 = state3;
			this.harvest_item_id = harvest_item_id;
		}
	}

	/// <summary>
	/// Keyed by the id column value, which gen_item reads from each row.
	/// </summary>
	public static Dictionary<int, s_home_seed_info_data> dataMap = new Dictionary<int, s_home_seed_info_data>();
	
	/// <summary>
	/// Counts the table's rows in the database; it does not load or cache any rows.
	/// </summary>
	public static int GetDataCount()
	{
		int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
		return count;
	}
	
	public static int GetDataCount(string[] col, string[] op, string[] value)
	{
		int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
		return count;
	}

	/// <summary>
	/// Builds the condition id = idParm from three one-element arrays, for example {"id"}, {"="},
	/// {"12"} for 12, and caches the row when one exists.
	/// </summary>
	private static bool AddData(int idParm)
	{
		string idStr = System.Convert.ToString(idParm);
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{idStr});
		if(!reader.Read())
		    return false;

		s_home_seed_info_data data = gen_item(reader);
		dataMap.Add(data.id,data);

		App.game.dataBaseMgr.staticDBA.Close();
		return true;
	}
	
	/// <summary>
	/// Logs and returns null when the table has no row for id. A found row stays cached, so
	/// repeated lookups of the same id cost one query in total.
	/// </summary>
	public static s_home_seed_info_data GetDataById(int id)
	{
		if(!dataMap.ContainsKey(id))
		{
			if(!AddData(id))
		    {
			    Debuger.Log("this id cant be found: " + id);
			    return null;
		    }
		}

		return dataMap[id];
	}

	/// <summary>
	/// With id 4 cached and a result holding ids 4 and 9, the list returns both rows and only 9 is
	/// added to dataMap.
	/// </summary>
	private static List<s_home_seed_info_data> readData(SqliteDataReader reader)
	{
		List<s_home_seed_info_data> dataList = new List<s_home_seed_info_data>();
		while (reader.Read()) 
		{
			s_home_seed_info_data data = gen_item(reader);
			if(!dataMap.ContainsKey(data.id))
			{
				dataMap.Add(data.id,data);
			}

			dataList.Add(data);			
		}
		
		App.game.dataBaseMgr.staticDBA.Close();
		
		return dataList;
	}
	
	public static List<s_home_seed_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
	{
		
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
		List<s_home_seed_info_data> allDatas = readData(reader);
		return allDatas;
	}
	
	public static List<s_home_seed_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
	{
		
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, 
			orderItem, orderOp);
		List<s_home_seed_info_data> allDatas = readData(reader);
		return allDatas;
	}
	
	public static List<s_home_seed_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
	{
		
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value
			, start, count);
		List<s_home_seed_info_data> allDatas = readData(reader);
		return allDatas;
	}

	public static List<s_home_seed_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
	{
		
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value,
			orderItem, orderOp, start, count);
		List<s_home_seed_info_data> allDatas = readData(reader);
		return allDatas;
	}
	
	/// <summary>
	/// Calls UnLoadAllData first so that Dictionary.Add in the loop meets no id already cached; a
	/// table with duplicate ids would still make Add throw.
	/// </summary>
	public static void LoadAllData()
	{
		UnLoadAllData();

		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
		while (reader.Read()) 
		{
			s_home_seed_info_data data = gen_item(reader);
			dataMap.Add(data.id,data);
		}
		
		App.game.dataBaseMgr.staticDBA.Close();
	}
	
	
	/// <summary>
	/// Integer columns are read with GetInt32 and text columns with GetString, each located by name
	/// through GetOrdinal.
	/// </summary>
	private static s_home_seed_info_data gen_item(SqliteDataReader dataReader)
	{
		int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
		string state1 = dataReader.GetString(dataReader.GetOrdinal("state1"));
		int need_home_level = dataReader.GetInt32(dataReader.GetOrdinal("need_home_level"));
		int need_land_level = dataReader.GetInt32(dataReader.GetOrdinal("need_land_level"));
		int grow_time = dataReader.GetInt32(dataReader.GetOrdinal("grow_time"));
		string state2 = dataReader.GetString(dataReader.GetOrdinal("state2"));
		int harvest_time = dataReader.GetInt32(dataReader.GetOrdinal("harvest_time"));
		string state3 = dataReader.GetString(dataReader.GetOrdinal("state3"));
		string harvest_item_id = dataReader.GetString(dataReader.GetOrdinal("harvest_item_id"));
		return new s_home_seed_info_data(id,state1,need_home_level,need_land_level,grow_time,state2,harvest_time,state3,harvest_item_id);
	}

	/// <summary>
	/// After this, lookups by id query the database again.
	/// </summary>
	public static void UnLoadAllData()
	{
		dataMap.Clear();
	}	
}
}
