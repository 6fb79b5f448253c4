/*
 * Gives read access to the s_guild_battle_mapinfo_info table, whose rows hold an id and two text
 * columns, through a static cache keyed by id. Lookups by id load single rows lazily. The query
 * overloads return lists and add unseen rows to the cache, and LoadAllData rebuilds the cache from
 * the full table. Every row becomes an immutable object through gen_item.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using Seed.DB;

namespace Seed{
internal class s_guild_battle_mapinfo_info
{
	private const string tableName = "s_guild_battle_mapinfo_info";
	
	public s_guild_battle_mapinfo_info()
	{
	}
	
	/// <summary>
	/// Immutable snapshot of one row; the two coordinate columns are kept as the raw text read from
	/// the table.
	/// </summary>
	public class s_guild_battle_mapinfo_info_data
	{
		public readonly int id;
		public readonly string rival_coordinate;
		public readonly string team_coordinate;

		public s_guild_battle_mapinfo_info_data(int id, string rival_coordinate, string team_coordinate){
			this.id = id;
			this.rival_coordinate = rival_coordinate;
			this.team_coordinate = team_coordinate;
		}
	}

	/// <summary>
	/// Shared by every method here; an id already present is served without touching the database.
	/// </summary>
	public static Dictionary<int, s_guild_battle_mapinfo_info_data> dataMap = new Dictionary<int, s_guild_battle_mapinfo_info_data>();
	
	/// <summary>
	/// Counts come straight from the database, so they ignore what the cache holds.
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
	/// Reads only the first matching row. When the id is absent it returns false without caching
	/// anything, and GetDataById turns that into a null result.
	/// </summary>
	private static bool AddData(int idParm)
	{
		string idStr = System.Convert.ToString(idParm);
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{idStr});
		if(!reader.Read())
		    return false;

		s_guild_battle_mapinfo_info_data data = gen_item(reader);
		dataMap.Add(data.id,data);

		App.game.dataBaseMgr.staticDBA.Close();
		return true;
	}
	
	/// <summary>
	/// Only ids absent from the cache reach AddData, which keeps its Dictionary.Add from meeting a
	/// duplicate key. A missing id is logged on every call and is never cached.
	/// </summary>
	public static s_guild_battle_mapinfo_info_data GetDataById(int id)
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
	/// An id repeated in the result appears each time in the returned list but is cached only once.
	/// </summary>
	private static List<s_guild_battle_mapinfo_info_data> readData(SqliteDataReader reader)
	{
		List<s_guild_battle_mapinfo_info_data> dataList = new List<s_guild_battle_mapinfo_info_data>();
		while (reader.Read()) 
		{
			s_guild_battle_mapinfo_info_data data = gen_item(reader);
			if(!dataMap.ContainsKey(data.id))
			{
				dataMap.Add(data.id,data);
			}

			dataList.Add(data);			
		}
		
		App.game.dataBaseMgr.staticDBA.Close();
		
		return dataList;
	}
	
	public static List<s_guild_battle_mapinfo_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
	{
		
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
		List<s_guild_battle_mapinfo_info_data> allDatas = readData(reader);
		return allDatas;
	}
	
	public static List<s_guild_battle_mapinfo_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
	{
		
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, 
			orderItem, orderOp);
		List<s_guild_battle_mapinfo_info_data> allDatas = readData(reader);
		return allDatas;
	}
	
	public static List<s_guild_battle_mapinfo_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
	{
		
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value
			, start, count);
		List<s_guild_battle_mapinfo_info_data> allDatas = readData(reader);
		return allDatas;
	}

	public static List<s_guild_battle_mapinfo_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
	{
		
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value,
			orderItem, orderOp, start, count);
		List<s_guild_battle_mapinfo_info_data> allDatas = readData(reader);
		return allDatas;
	}
	
	/// <summary>
	/// Clears before reading because Add throws on duplicate keys; a duplicate id within the table
	/// itself would still throw here.
	/// </summary>
	public static void LoadAllData()
	{
		UnLoadAllData();

		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
		while (reader.Read()) 
		{
			s_guild_battle_mapinfo_info_data data = gen_item(reader);
			dataMap.Add(data.id,data);
		}
		
		App.game.dataBaseMgr.staticDBA.Close();
	}
	
	
	/// <summary>
	/// Each column is looked up by name, so extra columns in the table do not disturb this mapping.
	/// </summary>
	private static s_guild_battle_mapinfo_info_data gen_item(SqliteDataReader dataReader)
	{
		int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
		string rival_coordinate = dataReader.GetString(dataReader.GetOrdinal("rival_coordinate"));
		string team_coordinate = dataReader.GetString(dataReader.GetOrdinal("team_coordinate"));
		return new s_guild_battle_mapinfo_info_data(id,rival_coordinate,team_coordinate);
	}

	public static void UnLoadAllData()
	{
		dataMap.Clear();
	}	
}
}
