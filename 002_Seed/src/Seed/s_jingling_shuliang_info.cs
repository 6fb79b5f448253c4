/*
 * Caches rows of the s_jingling_shuliang_info SQLite table as immutable records keyed by id, read
 * through the shared accessor App.game.dataBaseMgr.staticDBA. Rows reach the static dataMap in
 * three ways. LoadAllData clears it and bulk-loads the whole table. GetDataById fetches a single
 * missing row on demand through AddData. The GetDataByQuery overloads cache any returned row whose
 * id is not yet present. Every read path turns the reader's current row into a record with
 * gen_item and then calls Close on the accessor, while the GetDataCount overloads ask the database
 * directly and leave the cache alone.
 */
using System;
using Mono.Data.Sqlite;
using System.Data;
using System.Collections.Generic;
using Seed;

namespace Seed
{
internal class s_jingling_shuliang_info
{
    /// <summary>
    /// Table name passed to every accessor call; the debug messages in the query methods spell it
    /// out separately rather than using this constant.
    /// </summary>
    private const  string tableName    = "s_jingling_shuliang_info";
    public s_jingling_shuliang_info()
    {}
    /// <summary>
    /// Public and static, so every caller shares and can change the same entries; Dictionary.Add
    /// throws on a repeated id, which is why each insertion path either clears the map first or
    /// checks ContainsKey before adding.
    /// </summary>
    public static Dictionary<int,s_jingling_shuliang_info_data> dataMap = new Dictionary<int, s_jingling_shuliang_info_data>();
    /// <summary>
    /// One table row; every field is readonly and set only in the constructor, so a cached record
    /// cannot change after gen_item builds it.
    /// </summary>
    public class s_jingling_shuliang_info_data
    {
        public readonly int id;
        public readonly int type;
        public readonly int number;
        public readonly int describe;
        public readonly int skill1;
        public readonly int skill2;
        public readonly int skill3;
        public readonly int skill4;
        public s_jingling_shuliang_info_data(int id, int type, int number, int describe, int skill1, int skill2, int skill3, int skill4)
        {
            this.id = id;
            this.type = type;
            this.number = number;
            this.describe = describe;
            this.skill1 = skill1;
            this.skill2 = skill2;
            this.skill3 = skill3;
            this.skill4 = skill4;
        }
    }
    /// <summary>
    /// Counts rows in the database table itself, so the result does not depend on how much of
    /// dataMap has been loaded.
    /// </summary>
    public static int GetDataCount()
    {
        int count               = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
        return count;
    }
    /// <summary>
    /// Same count restricted by parallel arrays, in the same column, operator and value shape that
    /// AddData uses for its single id = value condition.
    /// </summary>
    public static int GetDataCount(string [] col, string [] op, string [] value)
    {
        int count               = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
        return count;
    }
    /// <summary>
    /// Loads one row by id and caches it: id 7 becomes the string "7" and the query is id = "7".
    /// Only GetDataById calls this, and only after finding the id absent from dataMap, so the Add
    /// below does not meet an existing key.
    /// </summary>
    private static bool AddData(int idParm)
    {
        String id        = Convert.ToString(idParm);

        SqliteDataReader dataReader  = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{id});
        // Read positions the reader on the first match; gen_item may only run after this returns
        // true.
        if(!dataReader.Read())
                return false;

        s_jingling_shuliang_info_data data  =  gen_item(dataReader);
        dataMap.Add(data.id, data);
                
        // Releases the accessor once the single row has been turned into a record.
        App.game.dataBaseMgr.staticDBA.Close();
        return true;
    }
    /// <summary>
    /// Cache-first lookup: the first call for an id costs a database query and later calls are
    /// dictionary hits. Returns null and logs when the table has no such id, so callers must check
    /// for null.
    /// </summary>
    public static s_jingling_shuliang_info_data GetDataById(int id)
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
    /// Drains the reader into a new list and caches each row whose id is new. A row whose id is
    /// already cached is still returned, but as the freshly built object rather than the cached
    /// one. Closes the accessor at the end, so the reader cannot be read again.
    /// </summary>
    static List<s_jingling_shuliang_info_data>  readData(SqliteDataReader reader)
    {
        List<s_jingling_shuliang_info_data> newRecordList= new List<s_jingling_shuliang_info_data>();
        while (reader.Read())
        {
            s_jingling_shuliang_info_data curData=gen_item(reader);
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
    /// Runs a filtered select and returns matches in reader order; when nothing matches the result
    /// is an empty list, not null, and the empty case is logged.
    /// </summary>
    public static List<s_jingling_shuliang_info_data> GetDataByQuery(string [] col, string [] op, string [] value)
    {
        SqliteDataReader  reader     = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
        List<s_jingling_shuliang_info_data>   newRecordList  = readData(reader); 
        if(newRecordList.Count == 0)
        {
            Debuger.Log("tableName:s_jingling_shuliang_info" + "  col:" + col  +"  op:" + op + "  value:" + value );
        }
        return newRecordList;
    }
    /// <summary>
    /// Adds ordering: orderItem and orderOp go to the accessor unchanged, together with the filter
    /// arrays.
    /// </summary>
    public static List<s_jingling_shuliang_info_data> GetDataByQuery(string [] col, string [] op, string [] value, string [] orderItem, string [] orderOp)
    {
        SqliteDataReader  reader     = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
        List<s_jingling_shuliang_info_data>   newRecordList  = readData(reader);
        if(newRecordList.Count == 0)
        {
            Debuger.Log("tableName:s_jingling_shuliang_info" + "  col:" + col + "  op:" + op + "  value:" + value +  "  orderItem:" + orderItem + "  orderOp:" + orderOp);
        } 
        return newRecordList;
    }
    /// <summary>
    /// Adds paging: start and count go to the accessor unchanged, and the empty-result log includes
    /// them.
    /// </summary>
    public static List<s_jingling_shuliang_info_data> GetDataByQuery(string [] col, string [] op, string [] value, int start, int count)
    {
        SqliteDataReader  reader     = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
        List<s_jingling_shuliang_info_data>   newRecordList  = readData(reader);
        if(newRecordList.Count == 0)
        {
            Debuger.Log("tableName:s_jingling_shuliang_info" + "  col:" + col + "  op:" + op + "  value:" + value + "  start:" + start + "  count:" + count);
        } 
        return newRecordList;
    }
    /// <summary>
    /// Combines filter, ordering and paging in one select; caching and the empty-list logging work
    /// as in the other overloads.
    /// </summary>
    public static List<s_jingling_shuliang_info_data> GetDataByQuery(string [] col, string [] op, string [] value, string [] orderItem, string [] orderOp, int start, int count)
    {
        SqliteDataReader  reader     = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
        List<s_jingling_shuliang_info_data>   newRecordList  = readData(reader);
        if(newRecordList.Count == 0)
        {
            Debuger.Log("tableName:s_jingling_shuliang_info" + "  col:" + col + "  op:" + op + "  value:" + value +  "  orderItem:" + orderItem + "  orderOp:" + orderOp + "  start:" + start + "  count:" + count);
        } 
        return newRecordList;
    }
    /// <summary>
    /// Rebuilds the cache from the full table; clearing first means a second call does not collide
    /// with keys from the first. A repeated id inside the table itself would make Add throw
    /// partway, leaving the map partly filled and Close not called.
    /// </summary>
    public static void LoadAllData()
    {
        UnLoadAllData();

        SqliteDataReader dataReader  = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
        while (dataReader.Read())
        {
            s_jingling_shuliang_info_data data  =  gen_item(dataReader);
            dataMap.Add(data.id, data);
        }
        App.game.dataBaseMgr.staticDBA.Close();
        }
    /// <summary>
    /// Maps the row the reader is positioned on. Columns are located by name with GetOrdinal, so
    /// their order in the table does not matter, but each named column must exist and be readable
    /// as an integer.
    /// </summary>
    static private s_jingling_shuliang_info_data gen_item(SqliteDataReader dataReader)
    {
        int _id        = dataReader.GetInt32(dataReader.GetOrdinal("id"));
        int _type        = dataReader.GetInt32(dataReader.GetOrdinal("type"));
        int _number        = dataReader.GetInt32(dataReader.GetOrdinal("number"));
        int _describe        = dataReader.GetInt32(dataReader.GetOrdinal("describe"));
        int _skill1        = dataReader.GetInt32(dataReader.GetOrdinal("skill1"));
        int _skill2        = dataReader.GetInt32(dataReader.GetOrdinal("skill2"));
        int _skill3        = dataReader.GetInt32(dataReader.GetOrdinal("skill3"));
        int _skill4        = dataReader.GetInt32(dataReader.GetOrdinal("skill4"));

        s_jingling_shuliang_info_data data =  new s_jingling_shuliang_info_data (_id,_type,_number,_describe,_skill1,_skill2,_skill3,_skill4);
        return data;
    }

    /// <summary>
    /// Empties the cache only; later GetDataById calls fetch rows again one at a time from the
    /// database.
    /// </summary>
    public static void UnLoadAllData()
    {
        dataMap.Clear();
    }
}
}
