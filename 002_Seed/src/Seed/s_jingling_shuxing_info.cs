/*
 * Serves records of the s_jingling_shuxing_info SQLite table, each an integer id plus two text
 * columns, through a static id-keyed cache placed in front of App.game.dataBaseMgr.staticDBA.
 * GetDataById reads and caches one row on a miss, LoadAllData replaces the cache with the whole
 * table, and the GetDataByQuery overloads return filtered rows while caching those not seen
 * before. gen_item converts the reader's current row into a record, and each read path finishes by
 * calling Close on the shared accessor.
 */
using System;
using Mono.Data.Sqlite;
using System.Data;
using System.Collections.Generic;
using Seed;

namespace Seed
{
internal class s_jingling_shuxing_info
{
    private const  string tableName    = "s_jingling_shuxing_info";
    public s_jingling_shuxing_info()
    {}
    /// <summary>
    /// Shared static cache keyed by id; Dictionary.Add throws on a repeated key, so every path that
    /// adds either clears the map or checks ContainsKey first.
    /// </summary>
    public static Dictionary<int,s_jingling_shuxing_info_data> dataMap = new Dictionary<int, s_jingling_shuxing_info_data>();
    public class s_jingling_shuxing_info_data
    {
        public readonly int id;
        /// <summary>
        /// Both text columns are stored exactly as read; nothing in this class splits or parses
        /// them.
        /// </summary>
        public readonly string propertiesId;
        public readonly string properties_num;
        public s_jingling_shuxing_info_data(int id, string propertiesId, string properties_num)
        {
            this.id = id;
            this.propertiesId = propertiesId;
            this.properties_num = properties_num;
        }
    }
    /// <summary>
    /// Asks the database for the row count, so the result is independent of what dataMap currently
    /// holds.
    /// </summary>
    public static int GetDataCount()
    {
        int count               = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
        return count;
    }
    /// <summary>
    /// Filtered count using parallel column, operator and value arrays, the same shape AddData
    /// builds for its id condition.
    /// </summary>
    public static int GetDataCount(string [] col, string [] op, string [] value)
    {
        int count               = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
        return count;
    }
    /// <summary>
    /// Fetches one row by id and caches it; id 12 is sent as the string "12" in an id = "12"
    /// condition. It is reached only from GetDataById after a cache miss, so the Add below cannot
    /// collide.
    /// </summary>
    private static bool AddData(int idParm)
    {
        String id        = Convert.ToString(idParm);

        SqliteDataReader dataReader  = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{id});
        // Returns false when there is no such id, after releasing the reader.
        if(!dataReader.Read())
        {
                App.game.dataBaseMgr.staticDBA.Close();
                return false;
        }

        s_jingling_shuxing_info_data data  =  gen_item(dataReader);
        dataMap.Add(data.id, data);
                
        // Frees the accessor once the found row has been copied into the cache.
        App.game.dataBaseMgr.staticDBA.Close();
        return true;
    }
    /// <summary>
    /// Returns the cached record, reading it from the database on the first request. A missing id
    /// gives null after a log line, and it is queried again on every later request because nothing
    /// is cached for it.
    /// </summary>
    public static s_jingling_shuxing_info_data GetDataById(int id)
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
    /// Reads every remaining row into a fresh list and adds to dataMap only ids not already
    /// present; a row with a cached id still appears in the list, as a newly built object. Ends by
    /// closing the accessor.
    /// </summary>
    static List<s_jingling_shuxing_info_data>  readData(SqliteDataReader reader)
    {
        List<s_jingling_shuxing_info_data> newRecordList= new List<s_jingling_shuxing_info_data>();
        while (reader.Read())
        {
            s_jingling_shuxing_info_data curData=gen_item(reader);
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
    /// Filtered select returning matches in reader order; gives an empty list, never null, when
    /// nothing matches, and logs that case.
    /// </summary>
    public static List<s_jingling_shuxing_info_data> GetDataByQuery(string [] col, string [] op, string [] value)
    {
        SqliteDataReader  reader     = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
        List<s_jingling_shuxing_info_data>   newRecordList  = readData(reader); 
        if(newRecordList.Count == 0)
        {
            Debuger.Log("tableName:s_jingling_shuxing_info" + "  col:" + col  +"  op:" + op + "  value:" + value );
        }
        return newRecordList;
    }
    /// <summary>
    /// Same as the filtered query, with orderItem and orderOp passed through to the accessor for
    /// ordering.
    /// </summary>
    public static List<s_jingling_shuxing_info_data> GetDataByQuery(string [] col, string [] op, string [] value, string [] orderItem, string [] orderOp)
    {
        SqliteDataReader  reader     = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
        List<s_jingling_shuxing_info_data>   newRecordList  = readData(reader);
        if(newRecordList.Count == 0)
        {
            Debuger.Log("tableName:s_jingling_shuxing_info" + "  col:" + col + "  op:" + op + "  value:" + value +  "  orderItem:" + orderItem + "  orderOp:" + orderOp);
        } 
        return newRecordList;
    }
    /// <summary>
    /// Same as the filtered query, with start and count passed through to the accessor unchanged.
    /// </summary>
    public static List<s_jingling_shuxing_info_data> GetDataByQuery(string [] col, string [] op, string [] value, int start, int count)
    {
        SqliteDataReader  reader     = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
        List<s_jingling_shuxing_info_data>   newRecordList  = readData(reader);
        if(newRecordList.Count == 0)
        {
            Debuger.Log("tableName:s_jingling_shuxing_info" + "  col:" + col + "  op:" + op + "  value:" + value + "  start:" + start + "  count:" + count);
        } 
        return newRecordList;
    }
    /// <summary>
    /// Filter, ordering and paging together; results are cached and an empty result is logged, as
    /// in the other overloads.
    /// </summary>
    public static List<s_jingling_shuxing_info_data> GetDataByQuery(string [] col, string [] op, string [] value, string [] orderItem, string [] orderOp, int start, int count)
    {
        SqliteDataReader  reader     = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
        List<s_jingling_shuxing_info_data>   newRecordList  = readData(reader);
        if(newRecordList.Count == 0)
        {
            Debuger.Log("tableName:s_jingling_shuxing_info" + "  col:" + col + "  op:" + op + "  value:" + value +  "  orderItem:" + orderItem + "  orderOp:" + orderOp + "  start:" + start + "  count:" + count);
        } 
        return newRecordList;
    }
    /// <summary>
    /// Clears and then refills dataMap from the full table, so repeated calls do not raise
    /// duplicate-key errors. A repeated id within the table would make Add throw before Close runs.
    /// </summary>
    public static void LoadAllData()
    {
        UnLoadAllData();

        SqliteDataReader dataReader  = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
        while (dataReader.Read())
        {
            s_jingling_shuxing_info_data data  =  gen_item(dataReader);
            dataMap.Add(data.id, data);
        }
        App.game.dataBaseMgr.staticDBA.Close();
        }
    /// <summary>
    /// Builds a record from the current row, locating columns by name, so the reader must already
    /// be positioned by a successful Read.
    /// </summary>
    static private s_jingling_shuxing_info_data gen_item(SqliteDataReader dataReader)
    {
        int _id        = dataReader.GetInt32(dataReader.GetOrdinal("id"));
        string _propertiesId        = dataReader.GetString(dataReader.GetOrdinal("propertiesId"));
        string _properties_num        = dataReader.GetString(dataReader.GetOrdinal("properties_num"));

        s_jingling_shuxing_info_data data =  new s_jingling_shuxing_info_data (_id,_propertiesId,_properties_num);
        return data;
    }

    /// <summary>
    /// Drops every cached record; nothing is reloaded until a later lookup or LoadAllData.
    /// </summary>
    public static void UnLoadAllData()
    {
        dataMap.Clear();
    }
}
}
