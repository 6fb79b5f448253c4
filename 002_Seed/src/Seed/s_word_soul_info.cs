/*
 * Gives static, cached access to rows of the s_word_soul_info table through
 * App.game.dataBaseMgr.staticDBA. gen_item turns each row into an immutable s_word_soul_info_data,
 * and rows are kept in the shared static dataMap keyed by id. GetDataById fills that cache one row
 * at a time on a miss. The GetDataByQuery overloads run a filtered select and add rows whose id is
 * not yet cached. LoadAllData replaces the cache with the whole table, and UnLoadAllData empties
 * it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
	//逻辑脚本
	class s_word_soul_info
	{
	 	/// <summary>
	 	/// Every database call in this class targets this table name.
	 	/// </summary>
	 	private const string tableName = "s_word_soul_info"	;

    	/// <summary>
    	/// Immutable row record with one readonly field per column, each assigned once in the
    	/// constructor. The fields come in six numbered groups of place id, position, ziyuan_type,
    	/// item, number and level, where the first group's ziyuan_type, item and level carry no
    	/// suffix. Three attribute and value string pairs and requireCareer follow.
    	/// </summary>
    	public class s_word_soul_info_data
    	{
        	public readonly int id;
        	public readonly int type;
        	public readonly int text;
        	public readonly string image;
        	public readonly string icon;
        	public readonly int place1Id;
        	public readonly string position1;
        	public readonly int ziyuan_type;
        	public readonly int item;
        	public readonly int number1;
        	public readonly int level;
        	public readonly int place2Id;
        	public readonly string position2;
        	public readonly int ziyuan_type2;
        	public readonly int item2;
        	public readonly int number2;
        	public readonly int level2;
        	public readonly int place3Id;
        	public readonly string position3;
        	public readonly int ziyuan_type3;
        	public readonly int item3;
        	public readonly int number3;
        	public readonly int level3;
        	public readonly int place4Id;
        	public readonly string position4;
        	public readonly int ziyuan_type4;
        	public readonly int item4;
        	public readonly int number4;
        	public readonly int level4;
        	public readonly int place5Id;
        	public readonly string position5;
        	public readonly int ziyuan_type5;
        	public readonly int item5;
        	public readonly int number5;
        	public readonly int level5;
        	public readonly int place6Id;
        	public readonly string position6;
        	public readonly int ziyuan_type6;
        	public readonly int item6;
        	public readonly int number6;
        	public readonly int level6;
        	public readonly string attribute1;
        	public readonly string value1;
        	public readonly string attribute2;
        	public readonly string value2;
        	public readonly string attribute3;
        	public readonly string value3;
        	public readonly int requireCareer;
        	
        	/// <summary>
        	/// The arguments are positional and gen_item passes them in this exact order. Swapping
        	/// two parameters of the same type still compiles but stores values in the wrong
        	/// fields.
        	/// </summary>
        	public s_word_soul_info_data(int id, int type, int text, string image, string icon, int place1Id, string position1, int ziyuan_type, int item, int number1, int level, int place2Id, string position2, int ziyuan_type2, int item2, int number2, int level2, int place3Id, string position3, int ziyuan_type3, int item3, int number3, int level3, int place4Id, string position4, int ziyuan_type4, int item4, int number4, int level4, int place5Id, string position5, int ziyuan_type5, int item5, int number5, int level5, int place6Id, string position6, int ziyuan_type6, int item6, int number6, int level6, string attribute1, string value1, string attribute2, string value2, string attribute3, string value3, int requireCareer) {	
			this.id = id;
			this.type = type;
			this.text = text;
			this.image = image;
			this.icon = icon;
			this.place1Id = place1Id;
			this.position1 = position1;
			this.ziyuan_type = ziyuan_type;
			this.item = item;
			this.number1 = number1;
			this.level = level;
			this.place2Id = place2Id;
			this.position2 = position2;
			this.ziyuan_type2 = ziyuan_type2;
			this.item2 = item2;
			this.number2 = number2;
			this.level2 = level2;
			this.place3Id = place3Id;
			this.position3 = position3;
			this.ziyuan_type3 = ziyuan_type3;
			this.item3 = item3;
			this.number3 = number3;
			this.level3 = level3;
			this.place4Id = place4Id;
			this.position4 = position4;
			this.ziyuan_type4 = ziyuan_type4;
			this.item4 = item4;
			this.number4 = number4;
			this.level4 = level4;
			this.place5Id = place5Id;
			this.position5 = position5;
			this.ziyuan_type5 = ziyuan_type5;
			this.item5 = item5;
			this.number5 = number5;
			this.level5 = level5;
			this.place6Id = place6Id;
			this.position6 = position6;
			this.ziyuan_type6 = ziyuan_type6;
			this.item6 = item6;
			this.number6 = number6;
			this.level6 = level6;
			this.attribute1 = attribute1;
			this.value1 = value1;
			this.attribute2 = attribute2;
			this.value2 = value2;
			this.attribute3 = attribute3;
			this.value3 = value3;
			this.requireCareer = requireCareer;
        	}
    	}

    // 构造函数
    public s_word_soul_info()
    {
 
    }

    public static Dictionary<int, s_word_soul_info_data> dataMap = new Dictionary<int, s_word_soul_info_data>();

    public static int GetDataCount()
    {
        // Counts rows straight from the database, so the result does not depend on what dataMap
        // currently holds.
        int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);

        return count;
    }

    public static int GetDataCount(string[] col, string[] op, string[] value)
    {
        // col, op and value are parallel arrays of column, operator and value text, the same
        // filter shape AddData and the query methods pass to SelectWhere.
        int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);

         return count;
    }

    /// <summary>
    /// Loads the one row whose id equals idParm into dataMap and reports whether such a row was
    /// found. Only the first row the reader returns is used.
    /// </summary>
    private static bool AddData(int idParm)
    {
        string id = Convert.ToString(idParm);

        // The filter is three one-element arrays: column id, operator =, and the id as text, so 42
        // becomes "42".
        SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new String[] { "*" }, new String[] { "id" }, new String[] { "=" }, new String[] { id });

        bool haveData = dataReader.Read();
        // With no row, nothing is cached and the caller sees false.
        if (!haveData) return false;

        //读数据
	s_word_soul_info_data item = gen_item(dataReader);

        // Add throws if the id is already a key; GetDataById calls this only after ContainsKey has
        // returned false, so the key is new on that path.
        dataMap.Add(item.id, item);


        //close
        App.game.dataBaseMgr.staticDBA.Close();

        return true;
    }

    /// <summary>
    /// Cache-first lookup. A hit returns the cached object without touching the database. A miss
    /// loads the row through AddData. An id with no row is logged and yields null, so callers must
    /// handle null. Missing ids are not remembered, so asking for one again queries the database
    /// again.
    /// </summary>
    public static s_word_soul_info_data GetDataById(int id)
    {
        if (!dataMap.ContainsKey(id))
        {
            if (!AddData(id))
            {
                Debuger.Log("this id cant be found: " + id);
                return null;
            }
        }

        // Reached only when the id was cached already or AddData has just added it, so the indexer
        // cannot miss here.
        return dataMap[id];
    }

    /// <summary>
    /// Drains the reader into a list, building a new data object for each row. Every row is added
    /// to the result in reader order, but dataMap only takes ids it lacks. A row that is already
    /// cached therefore appears in the result as a fresh object while the cache keeps its earlier
    /// one.
    /// </summary>
    private static List<s_word_soul_info_data> readData(SqliteDataReader reader)
    {
        //根据query读出数据
        List<s_word_soul_info_data> result = new List<s_word_soul_info_data>();
        while (reader.Read())
        {
  		//读出数据
		s_word_soul_info_data item = gen_item(reader);
		
		// The ContainsKey check keeps Add from throwing on ids cached by earlier lookups or
		// repeated within this result.
		if (!dataMap.ContainsKey(item.id)) {
			dataMap.Add(item.id, item);
	}
        	result.Add(item);

        }

        //关闭数据库连接
        App.game.dataBaseMgr.staticDBA.Close();

        return result;
    }

    /// <summary>
    /// Filter-only select. The overloads below pass extra ordering columns and directions, a start
    /// and count window, or both, unchanged to SelectWhere. Every overload returns its rows through
    /// readData.
    /// </summary>
    public static List<s_word_soul_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
    {
        SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new String[] { "*" }, col, op, value);

        List<s_word_soul_info_data> result = readData(dataReader);

        return result;
    }
    
     /// <summary>
     /// Adds ordering: orderItem names the sort columns and orderOp gives a direction for each.
     /// </summary>
     public static List<s_word_soul_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
     {
        SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new String[] { "*" }, col, op, value, orderItem, orderOp);

        List<s_word_soul_info_data> result = readData(dataReader);

        return result;
     }	

     /// <summary>
     /// Adds a row window of count rows beginning at start.
     /// </summary>
     public static List<s_word_soul_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
     {
        SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new String[] { "*" }, col, op, value, start, count);

        List<s_word_soul_info_data> result = readData(dataReader);

        return result;
     }

     /// <summary>
     /// Combines ordering and the row window in a single select.
     /// </summary>
     public static List<s_word_soul_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
     {
        SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new String[] { "*" }, col, op, value, orderItem, orderOp, start, count);

        List<s_word_soul_info_data> result = readData(dataReader);

        return result;
     }

    //load all data
    public static void LoadAllData()
    {
        // Clearing first matters because the loop below uses Add, which would throw on any id
        // already cached by an earlier lookup. A table holding the same id twice would still
        // throw.
        UnLoadAllData();

        //read all data
        SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

        //read data
        while (dataReader.Read())
        {
		s_word_soul_info_data item = gen_item(dataReader);
	
	        // After this loop every id in the table is cached, so GetDataById no longer needs the
	        // database for them.
	        dataMap.Add(item.id, item);
        }
	
        //close DB
        App.game.dataBaseMgr.staticDBA.Close();
    }

    //load one data
    private static s_word_soul_info_data gen_item(SqliteDataReader dataReader) {
        // Columns are found by name with GetOrdinal, so the table's column order does not matter,
        // but each of these names must exist. Integer columns go through GetInt32 and text columns
        // through GetString.
        int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
		int type = dataReader.GetInt32(dataReader.GetOrdinal("type"));
		int text = dataReader.GetInt32(dataReader.GetOrdinal("text"));
		string image = dataReader.GetString(dataReader.GetOrdinal("image"));
		string icon = dataReader.GetString(dataReader.GetOrdinal("icon"));
		int place1Id = dataReader.GetInt32(dataReader.GetOrdinal("place1Id"));
		string position1 = dataReader.GetString(dataReader.GetOrdinal("position1"));
		int ziyuan_type = dataReader.GetInt32(dataReader.GetOrdinal("ziyuan_type"));
		int item = dataReader.GetInt32(dataReader.GetOrdinal("item"));
		int number1 = dataReader.GetInt32(dataReader.GetOrdinal("number1"));
		int level = dataReader.GetInt32(dataReader.GetOrdinal("level"));
		int place2Id = dataReader.GetInt32(dataReader.GetOrdinal("place2Id"));
		string position2 = dataReader.GetString(dataReader.GetOrdinal("position2"));
		int ziyuan_type2 = dataReader.GetInt32(dataReader.GetOrdinal("ziyuan_type2"));
		int item2 = dataReader.GetInt32(dataReader.GetOrdinal("item2"));
		int number2 = dataReader.GetInt32(dataReader.GetOrdinal("number2"));
		int level2 = dataReader.GetInt32(dataReader.GetOrdinal("level2"));
		int place3Id = dataReader.GetInt32(dataReader.GetOrdinal("place3Id"));
		string position3 = dataReader.GetString(dataReader.GetOrdinal("position3"));
		int ziyuan_type3 = dataReader.GetInt32(dataReader.GetOrdinal("ziyuan_type3"));
		int item3 = dataReader.GetInt32(dataReader.GetOrdinal("item3"));
		int number3 = dataReader.GetInt32(dataReader.GetOrdinal("number3"));
		int level3 = dataReader.GetInt32(dataReader.GetOrdinal("level3"));
		int place4Id = dataReader.GetInt32(dataReader.GetOrdinal("place4Id"));
		string position4 = dataReader.GetString(dataReader.GetOrdinal("position4"));
		int ziyuan_type4 = dataReader.GetInt32(dataReader.GetOrdinal("ziyuan_type4"));
		int item4 = dataReader.GetInt32(dataReader.GetOrdinal("item4"));
		int number4 = dataReader.GetInt32(dataReader.GetOrdinal("number4"));
		int level4 = dataReader.GetInt32(dataReader.GetOrdinal("level4"));
		int place5Id = dataReader.GetInt32(dataReader.GetOrdinal("place5Id"));
		string position5 = dataReader.GetString(dataReader.GetOrdinal("position5"));
		int ziyuan_type5 = dataReader.GetInt32(dataReader.GetOrdinal("ziyuan_type5"));
		int item5 = dataReader.GetInt32(dataReader.GetOrdinal("item5"));
		int number5 = dataReader.GetInt32(dataReader.GetOrdinal("number5"));
		int level5 = dataReader.GetInt32(dataReader.GetOrdinal("level5"));
		int place6Id = dataReader.GetInt32(dataReader.GetOrdinal("place6Id"));
		string position6 = dataReader.GetString(dataReader.GetOrdinal("position6"));
		int ziyuan_type6 = dataReader.GetInt32(dataReader.GetOrdinal("ziyuan_type6"));
		int item6 = dataReader.GetInt32(dataReader.GetOrdinal("item6"));
		int number6 = dataReader.GetInt32(dataReader.GetOrdinal("number6"));
		int level6 = dataReader.GetInt32(dataReader.GetOrdinal("level6"));
		string attribute1 = dataReader.GetString(dataReader.GetOrdinal("attribute1"));
		string value1 = dataReader.GetString(dataReader.GetOrdinal("value1"));
		string attribute2 = dataReader.GetString(dataReader.GetOrdinal("attribute2"));
		string value2 = dataReader.GetString(dataReader.GetOrdinal("value2"));
		string attribute3 = dataReader.GetString(dataReader.GetOrdinal("attribute3"));
		string value3 = dataReader.GetString(dataReader.GetOrdinal("value3"));
		int requireCareer = dataReader.GetInt32(dataReader.GetOrdinal("requireCareer"));

        	// Builds the record from the locals in the constructor's parameter order, with one
        	// column mapped to each parameter.
        	s_word_soul_info_data result = new s_word_soul_info_data(id, type, text, image, icon, place1Id, position1, ziyuan_type, item, number1, level, place2Id, position2, ziyuan_type2, item2, number2, level2, place3Id, position3, ziyuan_type3, item3, number3, level3, place4Id, position4, ziyuan_type4, item4, number4, level4, place5Id, position5, ziyuan_type5, item5, number5, level5, place6Id, position6, ziyuan_type6, item6, number6, level6, attribute1, value1, attribute2, value2, attribute3, value3, requireCareer);

		return result;
	}


    //un load all data
    public static void UnLoadAllData()
    {
        // Only the cache is emptied and the database is untouched. Later GetDataById calls reload
        // rows on demand.
        dataMap.Clear();
    }

	}
}
