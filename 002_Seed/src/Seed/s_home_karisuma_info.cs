/*
 * Maps rows of the s_home_karisuma_info table to immutable s_home_karisuma_info_data objects and
 * keeps them in a static dictionary keyed by id. GetDataById consults the dictionary before
 * querying a single row and returns the cached instance. GetDataByQuery forwards filter, order and
 * paging arguments to SelectWhere and runs the results through readData. LoadAllData clears the
 * dictionary and reloads the whole table.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using Seed.DB;

namespace Seed{
internal class s_home_karisuma_info
{
	private const string tableName = "s_home_karisuma_info";
	
	public s_home_karisuma_info()
	{
	}
	
	/// <summary>
	/// Seven integer columns and two text columns of one row, copied once in the constructor and
	/// readonly afterwards.
	/// </summary>
	public class s_home_karisuma_info_data
	{
		public readonly int id;
		public readonly int step;
		public readonly int exp;
		public readonly string picture;
		public readonly int number;
		public readonly int exp1;
		public readonly int exp2;
		public readonly int exp3;
		public readonly string award;

		public s_home_karisuma_info_data(int id, int step, int exp, string picture, int number, int exp1, int exp2, int exp3, string award){
			this.id = id;
			this.step = step;
			this.exp = exp;
			this.picture = picture;
			this.number = number;
			this.exp1 = exp1;
			this.exp2 = exp2;
			this.exp3 = exp3;
			this.award = award;
		}
	}

	/// <summary>
	/// Static cache filled lazily or in bulk; once an id is stored here, GetDataById does not
	/// re-read that row from the database.
	/// </summary>
	public static Dictionary<int, s_home_karisuma_info_data> dataMap = new Dictionary<int, s_home_karisuma_info_data>();
	
	public static int GetDataCount()
	{
		int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
		return count;
	}
	
	/// <summary>
	/// Passes the filter arrays unchanged to GetRowCount and returns its result without loading any
	/// rows.
	/// </summary>
	public static int GetDataCount(string[] col, string[] op, string[] value)
	{
		int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
		return count;
	}

	/// <summary>
	/// Uses the same filter shape as GetDataByQuery: one column, one operator and one value, with
	/// the int id converted to its string form.
	/// </summary>
	private static bool AddData(int idParm)
	{
		string idStr = System.Convert.ToString(idParm);
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{idStr});
		if(!reader.Read())
		    return false;

		s_home_karisuma_info_data data = gen_item(reader);
		dataMap.Add(data.id,data);

		App.game.dataBaseMgr.staticDBA.Close();
		return true;
	}
	
	/// <summary>
	/// After LoadAllData, GetDataById(2) is a pure dictionary read. After UnLoadAllData, the same
	/// call runs AddData, queries id = "2" and caches the result again. A null return means no row
	/// with that id exists.
	/// </summary>
	public static s_home_karisuma_info_data GetDataById(int id)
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
	/// Objects for ids already cached are still returned in the list, but they are new instances,
	/// not the ones held in dataMap.
	/// </summary>
	private static List<s_home_karisuma_info_data> readData(SqliteDataReader reader)
	{
		List<s_home_karisuma_info_data> dataList = new List<s_home_karisuma_info_data>();
		while (reader.Read()) 
		{
			s_home_karisuma_info_data data = gen_item(reader);
			if(!dataMap.ContainsKey(data.id))
			{
				dataMap.Add(data.id,data);
			}

			dataList.Add(data);			
		}
		
		App.game.dataBaseMgr.staticDBA.Close();
		
		return dataList;
	}
	
	public static List<s_home_karisuma_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
	{
		
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
		List<s_home_karisuma_info_data> allDatas = readData(reader);
		return allDatas;
	}
	
	/// <summary>
	/// Sorting arguments are forwarded unchanged to SelectWhere.
	/// </summary>
	public static List<s_home_karisuma_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
	{
		
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, 
			orderItem, orderOp);
		List<s_home_karisuma_info_data> allDatas = readData(reader);
		return allDatas;
	}
	
	public static List<s_home_karisuma_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
	{
		
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value
			, start, count);
		List<s_home_karisuma_info_data> allDatas = readData(reader);
		return allDatas;
	}

	public static List<s_home_karisuma_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
	{
		
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value,
			orderItem, orderOp, start, count);
		List<s_home_karisuma_info_data> allDatas = readData(reader);
		return allDatas;
	}
	
	/// <summary>
	/// Afterwards every id in the table is cached, so GetDataById needs no further queries until
	/// the cache is cleared.
	/// </summary>
	public static void LoadAllData()
	{
		UnLoadAllData();

		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
		while (reader.Read()) 
		{
			s_home_karisuma_info_data data = gen_item(reader);
			dataMap.Add(data.id,data);
		}
		
		App.game.dataBaseMgr.staticDBA.Close();
	}
	
	
	/// <summary>
	/// Reads the columns by name, in the order in which the data constructor expects its arguments.
	/// </summary>
	private static s_home_karisuma_info_data gen_item(SqliteDataReader dataReader)
	{
		int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
		int step = dataReader.GetInt32(dataReader.GetOrdinal("step"));
		int exp = dataReader.GetInt32(dataReader.GetOrdinal("exp"));
		string picture = dataReader.GetString(dataReader.GetOrdinal("picture"));
		int number = dataReader.GetInt32(dataReader.GetOrdinal("number"));
		int exp1 = dataReader.GetInt32(dataReader.GetOrdinal("exp1"));
		int exp2 = dataReader.GetInt32(dataReader.GetOrdinal("exp2"));
		int exp3 = dataReader.GetInt32(dataReader.GetOrdinal("exp3"));
		string award = dataReader.GetString(dataReader.GetOrdinal("award"));
		return new s_home_karisuma_info_data(id,step,exp,picture,number,exp1,exp2,exp3,award);
	}

	public static void UnLoadAllData()
	{
		dataMap.Clear();
	}	
}
}
