/*
 * Caches rows of the s_home_level_info table, each an id with two integer columns, as immutable
 * s_home_level_info_data objects in a static dictionary keyed by id. Single ids load on demand
 * through GetDataById and AddData, and list queries pass through readData. LoadAllData clears the
 * cache and reloads the full table, and UnLoadAllData empties it.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using Seed.DB;

namespace Seed{
internal class s_home_level_info
{
	private const string tableName = "s_home_level_info";
	
	public s_home_level_info()
	{
	}
	
	/// <summary>
	/// Readonly row object; its three integers are set once by the constructor.
	/// </summary>
	public class s_home_level_info_data
	{
		public readonly int id;
		public readonly int level_up_exp;
		public readonly int unlock_land;

		public s_home_level_info_data(int id, int level_up_exp, int unlock_land){
			this.id = id;
			this.level_up_exp = level_up_exp;
			this.unlock_land = unlock_land;
		}
	}

	/// <summary>
	/// Public and static, so entries added here are visible to every caller for the life of the
	/// process.
	/// </summary>
	public static Dictionary<int, s_home_level_info_data> dataMap = new Dictionary<int, s_home_level_info_data>();
	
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
	/// Reader rows after the first are ignored, so if the table has two rows for one id, the first
	/// one the reader returns is cached.
	/// </summary>
	private static bool AddData(int idParm)
	{
		string idStr = System.Convert.ToString(idParm);
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{idStr});
		if(!reader.Read())
		    return false;

		s_home_level_info_data data = gen_item(reader);
		dataMap.Add(data.id,data);

		App.game.dataBaseMgr.staticDBA.Close();
		return true;
	}
	
	/// <summary>
	/// On a hit no query runs; on a miss the row is loaded and cached. An unknown id is logged and
	/// gives null, so callers need a null check before reading a field.
	/// </summary>
	public static s_home_level_info_data GetDataById(int id)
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
	/// An empty result yields an empty list and leaves the cache unchanged.
	/// </summary>
	private static List<s_home_level_info_data> readData(SqliteDataReader reader)
	{
		List<s_home_level_info_data> dataList = new List<s_home_level_info_data>();
		while (reader.Read()) 
		{
			s_home_level_info_data data = gen_item(reader);
			if(!dataMap.ContainsKey(data.id))
			{
				dataMap.Add(data.id,data);
			}

			dataList.Add(data);			
		}
		
		App.game.dataBaseMgr.staticDBA.Close();
		
		return dataList;
	}
	
	public static List<s_home_level_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
	{
		
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
		List<s_home_level_info_data> allDatas = readData(reader);
		return allDatas;
	}
	
	public static List<s_home_level_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
	{
		
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, 
			orderItem, orderOp);
		List<s_home_level_info_data> allDatas = readData(reader);
		return allDatas;
	}
	
	public static List<s_home_level_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
	{
		
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value
			, start, count);
		List<s_home_level_info_data> allDatas = readData(reader);
		return allDatas;
	}

	/// <summary>
	/// Combines the filter, the ordering and the start and count arguments in one SelectWhere call.
	/// </summary>
	public static List<s_home_level_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
	{
		
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value,
			orderItem, orderOp, start, count);
		List<s_home_level_info_data> allDatas = readData(reader);
		return allDatas;
	}
	
	/// <summary>
	/// Clearing first keeps Dictionary.Add from throwing on ids cached earlier.
	/// </summary>
	public static void LoadAllData()
	{
		UnLoadAllData();

		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
		while (reader.Read()) 
		{
			s_home_level_info_data data = gen_item(reader);
			dataMap.Add(data.id,data);
		}
		
		App.game.dataBaseMgr.staticDBA.Close();
	}
	
	
	/// <summary>
	/// All three columns are read as 32-bit integers and located by name.
	/// </summary>
	private static s_home_level_info_data gen_item(SqliteDataReader dataReader)
	{
		int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
		int level_up_exp = dataReader.GetInt32(dataReader.GetOrdinal("level_up_exp"));
		int unlock_land = dataReader.GetInt32(dataReader.GetOrdinal("unlock_land"));
		return new s_home_level_info_data(id,level_up_exp,unlock_land);
	}

	public static void UnLoadAllData()
	{
		dataMap.Clear();
	}	
}
}
