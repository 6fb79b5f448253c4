/*
 * Loads rows of the s_guide_info table through the staticDBA accessor of App.game.dataBaseMgr and
 * turns them into immutable s_guide_info_data objects, which are cached in a static dictionary
 * keyed by id. GetDataById fills the cache one row at a time. The GetDataByQuery overloads add any
 * returned rows that are not yet cached, and LoadAllData refills the cache from the whole table.
 * Every read builds its objects through gen_item, and readData, LoadAllData and a successful
 * AddData call Close on the shared accessor after reading.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using Seed.DB;

namespace Seed{
internal class s_guide_info
{
	private const string tableName = "s_guide_info";
	
	public s_guide_info()
	{
	}
	
	/// <summary>
	/// Holds one table row; its fields are readonly and set only by the constructor, so a cached
	/// object shared by many callers cannot be changed.
	/// </summary>
	public class s_guide_info_data
	{
		public readonly int id;
		public readonly int condition;
		public readonly string condition_id;
		public readonly string dialog;
		public readonly string dialog_position;
		public readonly string dialog_sound;
		public readonly string active_GUI;
		public readonly string active_buttons;
		public readonly string light_area;
		public readonly string arrow_position;
		public readonly int arrow_rotation;
		public readonly int arrow_offset;
		public readonly string field_arrow;
		public readonly string effect;
		public readonly int finish_condition;
		public readonly string finish_condition_tag;
		public readonly int start_tag;
		public readonly int finish_tag;
		public readonly string is_save;
		public readonly string skip;

		public s_guide_info_data(int id, int condition, string condition_id, string dialog, string dialog_position, string dialog_sound, string active_GUI, string active_buttons, string light_area, string arrow_position, int arrow_rotation, int arrow_offset, string field_arrow, string effect, int finish_condition, string finish_condition_tag, int start_tag, int finish_tag, string is_save, string skip){
			this.id = id;
			this.condition = condition;
			this.condition_id = condition_id;
			this.dialog = dialog;
			this.dialog_position = dialog_position;
			this.dialog_sound = dialog_sound;
			this.active_GUI = active_GUI;
			this.active_buttons = active_buttons;
			this.light_area = light_area;
			this.arrow_position = arrow_position;
			this.arrow_rotation = arrow_rotation;
			this.arrow_offset = arrow_offset;
			this.field_arrow = field_arrow;
			this.effect = effect;
			this.finish_condition = finish_condition;
			this.finish_condition_tag = finish_condition_tag;
			this.start_tag = start_tag;
			this.finish_tag = finish_tag;
			this.is_save = is_save;
			this.skip = skip;
		}
	}

	/// <summary>
	/// Cache shared by all static methods, keyed by the id column. None of these methods replaces
	/// an entry once it is stored; only UnLoadAllData empties it, and LoadAllData calls
	/// UnLoadAllData.
	/// </summary>
	public static Dictionary<int, s_guide_info_data> dataMap = new Dictionary<int, s_guide_info_data>();
	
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
	/// Fetches the row whose id equals idParm and caches it. Filter values are strings, so 42
	/// becomes "42" in the condition id = "42". Only the first row is read; false means no row
	/// matched and nothing was cached.
	/// </summary>
	private static bool AddData(int idParm)
	{
		string idStr = System.Convert.ToString(idParm);
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{idStr});
		if(!reader.Read())
		    return false;

		s_guide_info_data data = gen_item(reader);
		dataMap.Add(data.id,data);

		App.game.dataBaseMgr.staticDBA.Close();
		return true;
	}
	
	/// <summary>
	/// Looks in the cache first. For id 7 with an empty cache, AddData(7) queries and stores the
	/// row, and dataMap[7] is returned; a second call finds 7 cached and runs no query. An unknown
	/// id is logged and returns null, and since nothing is cached for it, each later call queries
	/// again.
	/// </summary>
	public static s_guide_info_data GetDataById(int id)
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
	/// Returns every row in reader order but caches only ids not yet present, so the first object
	/// stored for an id is kept. With rows 3, 3, 5 and id 3 already cached, the list gets three
	/// entries and only 5 is added.
	/// </summary>
	private static List<s_guide_info_data> readData(SqliteDataReader reader)
	{
		List<s_guide_info_data> dataList = new List<s_guide_info_data>();
		while (reader.Read()) 
		{
			s_guide_info_data data = gen_item(reader);
			if(!dataMap.ContainsKey(data.id))
			{
				dataMap.Add(data.id,data);
			}

			dataList.Add(data);			
		}
		
		App.game.dataBaseMgr.staticDBA.Close();
		
		return dataList;
	}
	
	/// <summary>
	/// The filter arrays go to SelectWhere unchanged; as AddData shows, matching entries of col, op
	/// and value form one condition, such as {"id"}, {"="}, {"7"}. The other overloads add
	/// ordering, a start and count, or both.
	/// </summary>
	public static List<s_guide_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
	{
		
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
		List<s_guide_info_data> allDatas = readData(reader);
		return allDatas;
	}
	
	public static List<s_guide_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
	{
		
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, 
			orderItem, orderOp);
		List<s_guide_info_data> allDatas = readData(reader);
		return allDatas;
	}
	
	public static List<s_guide_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
	{
		
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value
			, start, count);
		List<s_guide_info_data> allDatas = readData(reader);
		return allDatas;
	}

	public static List<s_guide_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
	{
		
		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value,
			orderItem, orderOp, start, count);
		List<s_guide_info_data> allDatas = readData(reader);
		return allDatas;
	}
	
	public static void LoadAllData()
	{
		// Must run first because the loop uses Dictionary.Add, which throws on an id already
		// cached by GetDataById or a query; clearing also drops objects for rows no longer in the
		// table.
		UnLoadAllData();

		SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
		while (reader.Read()) 
		{
			s_guide_info_data data = gen_item(reader);
			dataMap.Add(data.id,data);
		}
		
		App.game.dataBaseMgr.staticDBA.Close();
	}
	
	
	/// <summary>
	/// Columns are found by name through GetOrdinal, so the table's column order does not matter,
	/// but each name read here must exist in the table.
	/// </summary>
	private static s_guide_info_data gen_item(SqliteDataReader dataReader)
	{
		int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
		int condition = dataReader.GetInt32(dataReader.GetOrdinal("condition"));
		string condition_id = dataReader.GetString(dataReader.GetOrdinal("condition_id"));
		string dialog = dataReader.GetString(dataReader.GetOrdinal("dialog"));
		string dialog_position = dataReader.GetString(dataReader.GetOrdinal("dialog_position"));
		string dialog_sound = dataReader.GetString(dataReader.GetOrdinal("dialog_sound"));
		string active_GUI = dataReader.GetString(dataReader.GetOrdinal("active_GUI"));
		string active_buttons = dataReader.GetString(dataReader.GetOrdinal("active_buttons"));
		string light_area = dataReader.GetString(dataReader.GetOrdinal("light_area"));
		string arrow_position = dataReader.GetString(dataReader.GetOrdinal("arrow_position"));
		int arrow_rotation = dataReader.GetInt32(dataReader.GetOrdinal("arrow_rotation"));
		int arrow_offset = dataReader.GetInt32(dataReader.GetOrdinal("arrow_offset"));
		string field_arrow = dataReader.GetString(dataReader.GetOrdinal("field_arrow"));
		string effect = dataReader.GetString(dataReader.GetOrdinal("effect"));
		int finish_condition = dataReader.GetInt32(dataReader.GetOrdinal("finish_condition"));
		string finish_condition_tag = dataReader.GetString(dataReader.GetOrdinal("finish_condition_tag"));
		int start_tag = dataReader.GetInt32(dataReader.GetOrdinal("start_tag"));
		int finish_tag = dataReader.GetInt32(dataReader.GetOrdinal("finish_tag"));
		string is_save = dataReader.GetString(dataReader.GetOrdinal("is_save"));
		string skip = dataReader.GetString(dataReader.GetOrdinal("skip"));
		return new s_guide_info_data(id,condition,condition_id,dialog,dialog_position,dialog_sound,active_GUI,active_buttons,light_area,arrow_position,arrow_rotation,arrow_offset,field_arrow,effect,finish_condition,finish_condition_tag,start_tag,finish_tag,is_save,skip);
	}

	/// <summary>
	/// Empties only the cache; later GetDataById calls reload rows from the database one at a time.
	/// </summary>
	public static void UnLoadAllData()
	{
		dataMap.Clear();
	}	
}
}
