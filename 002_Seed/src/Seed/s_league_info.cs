/*
 * Gives id-keyed access to the s_league_info SQLite table, whose rows carry integer and text
 * columns, through a static dataMap filled from App.game.dataBaseMgr.staticDBA. GetDataById
 * returns a cached record or loads that one row through AddData. LoadAllData clears the map and
 * reads the whole table. The four GetDataByQuery overloads hand filter, order and paging arguments
 * to the accessor and cache unseen ids. All reads convert rows with gen_item and close the
 * accessor afterwards, and unlike lookups by id, an empty query result is returned without being
 * logged.
 */
using System;
using Mono.Data.Sqlite;
using System.Data;
using System.Collections.Generic;
using Seed;

namespace Seed
{
internal class s_league_info
{
    private const  string tableName    = "s_league_info";
    public s_league_info()
    {}
    /// <summary>
    /// Static cache shared by all callers; each insertion path either clears it or checks
    /// ContainsKey, since Dictionary.Add throws on a repeated id.
    /// </summary>
    public static Dictionary<int,s_league_info_data> dataMap = new Dictionary<int, s_league_info_data>();
    public class s_league_info_data
    {
        public readonly int id;
        public readonly int name;
        public readonly string icon;
        public readonly string darkIcon;
        /// <summary>
        /// integralMin, integralMax and integral are copied from their columns as stored; nothing
        /// here checks how they relate.
        /// </summary>
        public readonly int integralMin;
        public readonly int integralMax;
        public readonly int integral;
        public readonly string dropPacket1;
        public readonly int dropPacket2;
        public s_league_info_data(int id, int name, string icon, string darkIcon, int integralMin, int integralMax, int integral, string dropPacket1, int dropPacket2)
        {
            this.id = id;
            this.name = name;
            this.icon = icon;
            this.darkIcon = darkIcon;
            this.integralMin = integralMin;
            this.integralMax = integralMax;
            this.integral = integral;
            this.dropPacket1 = dropPacket1;
            this.dropPacket2 = dropPacket2;
        }
    }
    /// <summary>
    /// Counts table rows in the database, whatever the cache holds.
    /// </summary>
    public static int GetDataCount()
    {
        int count               = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
        return count;
    }
    /// <summary>
    /// Counts rows that satisfy the parallel col, op and value conditions.
    /// </summary>
    public static int GetDataCount(string [] col, string [] op, string [] value)
    {
        int count               = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
        return count;
    }
    /// <summary>
    /// Queries a single id and caches the row: id 4 becomes the condition id = "4". Reached only
    /// from GetDataById after a cache miss, so the Add below meets a new key.
    /// </summary>
    private static bool AddData(int idParm)
    {
        String id        = Convert.ToString(idParm);

        SqliteDataReader dataReader  = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{id});
        if(!dataReader.Read())
                return false;

        s_league_info_data data  =  gen_item(dataReader);
        dataMap.Add(data.id, data);
                
        App.game.dataBaseMgr.staticDBA.Close();
        return true;
    }
    /// <summary>
    /// First request per id queries the database and later ones hit dataMap; an unknown id logs and
    /// returns null, and is queried again next time.
    /// </summary>
    public static s_league_info_data GetDataById(int id)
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
    /// Collects all reader rows into a new list, caching ids not yet in dataMap; rows whose id is
    /// already cached are returned as new objects while the cached entry stays. Closes the accessor
    /// when done.
    /// </summary>
    static List<s_league_info_data>  readData(SqliteDataReader reader)
    {
        List<s_league_info_data> newRecordList= new List<s_league_info_data>();
        while (reader.Read())
        {
            s_league_info_data curData=gen_item(reader);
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
    /// Filtered select; an empty list comes back silently when nothing matches.
    /// </summary>
    public static List<s_league_info_data> GetDataByQuery(string [] col, string [] op, string [] value)
    {
        SqliteDataReader  reader     = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
        List<s_league_info_data>   newRecordList  = readData(reader); 
        return newRecordList;
    }
    /// <summary>
    /// Ordering arrays are passed straight to the accessor with the filter.
    /// </summary>
    public static List<s_league_info_data> GetDataByQuery(string [] col, string [] op, string [] value, string [] orderItem, string [] orderOp)
    {
        SqliteDataReader  reader     = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
        List<s_league_info_data>   newRecordList  = readData(reader);
        return newRecordList;
    }
    /// <summary>
    /// Paging values start and count are passed straight to the accessor.
    /// </summary>
    public static List<s_league_info_data> GetDataByQuery(string [] col, string [] op, string [] value, int start, int count)
    {
        SqliteDataReader  reader     = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
        List<s_league_info_data>   newRecordList  = readData(reader);
        return newRecordList;
    }
    /// <summary>
    /// Filter, ordering and paging in a single select, results cached through readData.
    /// </summary>
    public static List<s_league_info_data> GetDataByQuery(string [] col, string [] op, string [] value, string [] orderItem, string [] orderOp, int start, int count)
    {
        SqliteDataReader  reader     = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
        List<s_league_info_data>   newRecordList  = readData(reader);
        return newRecordList;
    }
    /// <summary>
    /// Clears then refills from the full table; a repeated id in the table makes Add throw partway
    /// through the load.
    /// </summary>
    public static void LoadAllData()
    {
        UnLoadAllData();

        SqliteDataReader dataReader  = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
        while (dataReader.Read())
        {
            s_league_info_data data  =  gen_item(dataReader);
            dataMap.Add(data.id, data);
        }
        App.game.dataBaseMgr.staticDBA.Close();
        }
    /// <summary>
    /// Reads the current row by column name; dropPacket1 is read as text and dropPacket2 as an
    /// integer.
    /// </summary>
    static private s_league_info_data gen_item(SqliteDataReader dataReader)
    {
        int _id        = dataReader.GetInt32(dataReader.GetOrdinal("id"));
        int _name        = dataReader.GetInt32(dataReader.GetOrdinal("name"));
        string _icon        = dataReader.GetString(dataReader.GetOrdinal("icon"));
        string _darkIcon        = dataReader.GetString(dataReader.GetOrdinal("darkIcon"));
        int _integralMin        = dataReader.GetInt32(dataReader.GetOrdinal("integralMin"));
        int _integralMax        = dataReader.GetInt32(dataReader.GetOrdinal("integralMax"));
        int _integral        = dataReader.GetInt32(dataReader.GetOrdinal("integral"));
        string _dropPacket1        = dataReader.GetString(dataReader.GetOrdinal("dropPacket1"));
        int _dropPacket2        = dataReader.GetInt32(dataReader.GetOrdinal("dropPacket2"));

        s_league_info_data data =  new s_league_info_data (_id,_name,_icon,_darkIcon,_integralMin,_integralMax,_integral,_dropPacket1,_dropPacket2);
        return data;
    }

    /// <summary>
    /// Empties the cache without touching the table.
    /// </summary>
    public static void UnLoadAllData()
    {
        dataMap.Clear();
    }
}
}
