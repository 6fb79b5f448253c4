/*
 * Caches rows of the s_loading_prompt_info SQLite table, each three integers (id, level, txt), in
 * a static map keyed by id and filled through App.game.dataBaseMgr.staticDBA. GetDataById loads a
 * missing id on first use through AddData. LoadAllData swaps in the whole table at once. The
 * GetDataByQuery overloads return database-filtered rows and cache unseen ids without logging
 * empty results. gen_item builds each record from the reader's current row, and each read finishes
 * with Close on the shared accessor.
 */
using System;
using Mono.Data.Sqlite;
using System.Data;
using System.Collections.Generic;
using Seed;

namespace Seed
{
internal class s_loading_prompt_info
{
    private const  string tableName    = "s_loading_prompt_info";
    public s_loading_prompt_info()
    {}
    /// <summary>
    /// Shared static cache keyed by id; because Dictionary.Add rejects duplicates, LoadAllData
    /// clears first and the other paths check ContainsKey.
    /// </summary>
    public static Dictionary<int,s_loading_prompt_info_data> dataMap = new Dictionary<int, s_loading_prompt_info_data>();
    public class s_loading_prompt_info_data
    {
        public readonly int id;
        public readonly int level;
        public readonly int txt;
        public s_loading_prompt_info_data(int id, int level, int txt)
        {
            this.id = id;
            this.level = level;
            this.txt = txt;
        }
    }
    /// <summary>
    /// Database-side row count, unaffected by cache contents.
    /// </summary>
    public static int GetDataCount()
    {
        int count               = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
        return count;
    }
    /// <summary>
    /// Filtered count using matching col, op and value arrays.
    /// </summary>
    public static int GetDataCount(string [] col, string [] op, string [] value)
    {
        int count               = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
        return count;
    }
    /// <summary>
    /// Loads and caches one id, sent as text: id 25 gives id = "25". Only GetDataById calls it,
    /// after a failed ContainsKey, so Add sees a fresh key.
    /// </summary>
    private static bool AddData(int idParm)
    {
        String id        = Convert.ToString(idParm);

        SqliteDataReader dataReader  = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{id});
        if(!dataReader.Read())
                return false;

        s_loading_prompt_info_data data  =  gen_item(dataReader);
        dataMap.Add(data.id, data);
                
        App.game.dataBaseMgr.staticDBA.Close();
        return true;
    }
    /// <summary>
    /// Returns the cached record or loads it once; for an id the table lacks, it logs and returns
    /// null.
    /// </summary>
    public static s_loading_prompt_info_data GetDataById(int id)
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
    /// Builds a list of every row the reader yields and caches only new ids; for an id already
    /// cached, the list holds a separate new object. The accessor is closed at the end.
    /// </summary>
    static List<s_loading_prompt_info_data>  readData(SqliteDataReader reader)
    {
        List<s_loading_prompt_info_data> newRecordList= new List<s_loading_prompt_info_data>();
        while (reader.Read())
        {
            s_loading_prompt_info_data curData=gen_item(reader);
            if(!dataMap.ContainsKey(curData.id))
            {
                dataMap.Add(curData.id, curData);
            }
            newRecordList.Add(curData);
        }
        App.game.dataBaseMgr.staticDBA.Close();
        return newRecordList;
    }
    /// <summary>
    /// Filtered select; an empty list, not null, is returned when nothing matches.
    /// </summary>
    public static List<s_loading_prompt_info_data> GetDataByQuery(string [] col, string [] op, string [] value)
    {
        SqliteDataReader  reader     = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
        List<s_loading_prompt_info_data>   newRecordList  = readData(reader); 
        return newRecordList;
    }
    /// <summary>
    /// Ordering arguments go to the accessor alongside the filter.
    /// </summary>
    public static List<s_loading_prompt_info_data> GetDataByQuery(string [] col, string [] op, string [] value, string [] orderItem, string [] orderOp)
    {
        SqliteDataReader  reader     = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
        List<s_loading_prompt_info_data>   newRecordList  = readData(reader);
        return newRecordList;
    }
    /// <summary>
    /// start and count go to the accessor unchanged for paging.
    /// </summary>
    public static List<s_loading_prompt_info_data> GetDataByQuery(string [] col, string [] op, string [] value, int start, int count)
    {
        SqliteDataReader  reader     = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
        List<s_loading_prompt_info_data>   newRecordList  = readData(reader);
        return newRecordList;
    }
    /// <summary>
    /// Filter, ordering and paging combined; new ids are cached by readData.
    /// </summary>
    public static List<s_loading_prompt_info_data> GetDataByQuery(string [] col, string [] op, string [] value, string [] orderItem, string [] orderOp, int start, int count)
    {
        SqliteDataReader  reader     = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
        List<s_loading_prompt_info_data>   newRecordList  = readData(reader);
        return newRecordList;
    }
    /// <summary>
    /// Clears and reloads the full table; a duplicate id in the table would make Add throw before
    /// Close.
    /// </summary>
    public static void LoadAllData()
    {
        UnLoadAllData();

        SqliteDataReader dataReader  = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
        while (dataReader.Read())
        {
            s_loading_prompt_info_data data  =  gen_item(dataReader);
            dataMap.Add(data.id, data);
        }
        App.game.dataBaseMgr.staticDBA.Close();
        }
    /// <summary>
    /// Reads id, level and txt by column name from the row the reader currently points at.
    /// </summary>
    static private s_loading_prompt_info_data gen_item(SqliteDataReader dataReader)
    {
        int _id        = dataReader.GetInt32(dataReader.GetOrdinal("id"));
        int _level        = dataReader.GetInt32(dataReader.GetOrdinal("level"));
        int _txt        = dataReader.GetInt32(dataReader.GetOrdinal("txt"));

        s_loading_prompt_info_data data =  new s_loading_prompt_info_data (_id,_level,_txt);
        return data;
    }

    /// <summary>
    /// Drops all cached records; the next lookups query the database again.
    /// </summary>
    public static void UnLoadAllData()
    {
        dataMap.Clear();
    }
}
}
