/*
 * Provides records of the s_jingling_yangcheng_info SQLite table, with integer id, groupId and
 * level and text columns icon, text, item and value, from a static id-keyed cache backed by
 * App.game.dataBaseMgr.staticDBA. A lookup by id tries dataMap first and falls back to AddData,
 * which queries a single row. LoadAllData repopulates the whole cache, and the GetDataByQuery
 * overloads filter, order or page in the database and cache any new ids they meet. gen_item does
 * the row-to-record conversion for every path, and each path ends with Close on the shared
 * accessor.
 */
using System;
using Mono.Data.Sqlite;
using System.Data;
using System.Collections.Generic;
using Seed;

namespace Seed
{
internal class s_jingling_yangcheng_info
{
    private const  string tableName    = "s_jingling_yangcheng_info";
    public s_jingling_yangcheng_info()
    {}
    /// <summary>
    /// Public static cache shared by all callers and keyed by the id column; insertion paths clear
    /// it or check ContainsKey first, because Dictionary.Add throws on an existing key.
    /// </summary>
    public static Dictionary<int,s_jingling_yangcheng_info_data> dataMap = new Dictionary<int, s_jingling_yangcheng_info_data>();
    /// <summary>
    /// Immutable record of one row; the four string fields hold column text exactly as read, and
    /// nothing here interprets them.
    /// </summary>
    public class s_jingling_yangcheng_info_data
    {
        public readonly int id;
        public readonly string icon;
        public readonly int groupId;
        public readonly int level;
        public readonly string text;
        public readonly string item;
        public readonly string value;
        public s_jingling_yangcheng_info_data(int id, string icon, int groupId, int level, string text, string item, string value)
        {
            this.id = id;
            this.icon = icon;
            this.groupId = groupId;
            this.level = level;
            this.text = text;
            this.item = item;
            this.value = value;
        }
    }
    /// <summary>
    /// Total rows in the table, counted by the database and independent of the cache.
    /// </summary>
    public static int GetDataCount()
    {
        int count               = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
        return count;
    }
    /// <summary>
    /// Row count under the filter given by the parallel col, op and value arrays.
    /// </summary>
    public static int GetDataCount(string [] col, string [] op, string [] value)
    {
        int count               = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
        return count;
    }
    /// <summary>
    /// Looks up one id and caches it: id 300 becomes "300" in an id = "300" condition. It is only
    /// called by GetDataById after ContainsKey failed, so the Add below sees a new key.
    /// </summary>
    private static bool AddData(int idParm)
    {
        String id        = Convert.ToString(idParm);

        SqliteDataReader dataReader  = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{id});
        // A false Read means no row has this id; gen_item must not run unless Read returned true.
        if(!dataReader.Read())
                return false;

        s_jingling_yangcheng_info_data data  =  gen_item(dataReader);
        dataMap.Add(data.id, data);
                
        // Closes the accessor after the single record is cached.
        App.game.dataBaseMgr.staticDBA.Close();
        return true;
    }
    /// <summary>
    /// Lazy, cache-first lookup; on a miss it queries once and keeps the record for later calls.
    /// Returns null, with a log line, when the id is not in the table.
    /// </summary>
    public static s_jingling_yangcheng_info_data GetDataById(int id)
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
    /// Turns every row the reader yields into a record and adds it to the list. Only ids absent
    /// from dataMap are cached, so the list can hold a new object for an id whose cached copy stays
    /// in place. The accessor is closed afterwards.
    /// </summary>
    static List<s_jingling_yangcheng_info_data>  readData(SqliteDataReader reader)
    {
        List<s_jingling_yangcheng_info_data> newRecordList= new List<s_jingling_yangcheng_info_data>();
        while (reader.Read())
        {
            s_jingling_yangcheng_info_data curData=gen_item(reader);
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
    /// Returns matching rows in reader order as a list; no match gives an empty list plus a log
    /// line.
    /// </summary>
    public static List<s_jingling_yangcheng_info_data> GetDataByQuery(string [] col, string [] op, string [] value)
    {
        SqliteDataReader  reader     = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
        List<s_jingling_yangcheng_info_data>   newRecordList  = readData(reader); 
        if(newRecordList.Count == 0)
        {
            Debuger.Log("tableName:s_jingling_yangcheng_info" + "  col:" + col  +"  op:" + op + "  value:" + value );
        }
        return newRecordList;
    }
    /// <summary>
    /// Passes orderItem and orderOp to the accessor so the database sorts before the rows are read.
    /// </summary>
    public static List<s_jingling_yangcheng_info_data> GetDataByQuery(string [] col, string [] op, string [] value, string [] orderItem, string [] orderOp)
    {
        SqliteDataReader  reader     = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
        List<s_jingling_yangcheng_info_data>   newRecordList  = readData(reader);
        if(newRecordList.Count == 0)
        {
            Debuger.Log("tableName:s_jingling_yangcheng_info" + "  col:" + col + "  op:" + op + "  value:" + value +  "  orderItem:" + orderItem + "  orderOp:" + orderOp);
        } 
        return newRecordList;
    }
    /// <summary>
    /// Passes start and count to the accessor unchanged to limit which matches are read.
    /// </summary>
    public static List<s_jingling_yangcheng_info_data> GetDataByQuery(string [] col, string [] op, string [] value, int start, int count)
    {
        SqliteDataReader  reader     = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
        List<s_jingling_yangcheng_info_data>   newRecordList  = readData(reader);
        if(newRecordList.Count == 0)
        {
            Debuger.Log("tableName:s_jingling_yangcheng_info" + "  col:" + col + "  op:" + op + "  value:" + value + "  start:" + start + "  count:" + count);
        } 
        return newRecordList;
    }
    /// <summary>
    /// Combines filtering, ordering and paging; rows are cached and an empty result is logged, as
    /// in the other overloads.
    /// </summary>
    public static List<s_jingling_yangcheng_info_data> GetDataByQuery(string [] col, string [] op, string [] value, string [] orderItem, string [] orderOp, int start, int count)
    {
        SqliteDataReader  reader     = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
        List<s_jingling_yangcheng_info_data>   newRecordList  = readData(reader);
        if(newRecordList.Count == 0)
        {
            Debuger.Log("tableName:s_jingling_yangcheng_info" + "  col:" + col + "  op:" + op + "  value:" + value +  "  orderItem:" + orderItem + "  orderOp:" + orderOp + "  start:" + start + "  count:" + count);
        } 
        return newRecordList;
    }
    /// <summary>
    /// Replaces the cache with the full table; the clear first keeps a reload from colliding with
    /// earlier keys, while a repeated id inside the table makes Add throw and stops the load early.
    /// </summary>
    public static void LoadAllData()
    {
        UnLoadAllData();

        SqliteDataReader dataReader  = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
        while (dataReader.Read())
        {
            s_jingling_yangcheng_info_data data  =  gen_item(dataReader);
            dataMap.Add(data.id, data);
        }
        App.game.dataBaseMgr.staticDBA.Close();
        }
    /// <summary>
    /// Maps the current row to a record, finding each column by name; the integer columns are read
    /// with GetInt32 and the others with GetString.
    /// </summary>
    static private s_jingling_yangcheng_info_data gen_item(SqliteDataReader dataReader)
    {
        int _id        = dataReader.GetInt32(dataReader.GetOrdinal("id"));
        string _icon        = dataReader.GetString(dataReader.GetOrdinal("icon"));
        int _groupId        = dataReader.GetInt32(dataReader.GetOrdinal("groupId"));
        int _level        = dataReader.GetInt32(dataReader.GetOrdinal("level"));
        string _text        = dataReader.GetString(dataReader.GetOrdinal("text"));
        string _item        = dataReader.GetString(dataReader.GetOrdinal("item"));
        string _value        = dataReader.GetString(dataReader.GetOrdinal("value"));

        s_jingling_yangcheng_info_data data =  new s_jingling_yangcheng_info_data (_id,_icon,_groupId,_level,_text,_item,_value);
        return data;
    }

    /// <summary>
    /// Clears only the in-memory map; the table is untouched and records reload on demand.
    /// </summary>
    public static void UnLoadAllData()
    {
        dataMap.Clear();
    }
}
}
