/*
 * Caches rows of the s_sociaty_homebuilding_info table, each holding five integer columns, in a
 * static dictionary keyed by id. Reads follow three routes that all build records through
 * gen_item: GetDataById loads a single missing row through AddData; GetDataByQuery collects
 * filtered, optionally ordered or ranged results through readData; and LoadAllData reads the full
 * table after UnLoadAllData empties the cache. The readers come from the shared static database
 * accessor, which is closed once a route has consumed its rows.
 */
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;

namespace Seed
{
    class s_sociaty_homebuilding_info
    {
        /// <summary>
        /// Immutable record of one row. The constructor copies the five integers into readonly
        /// fields.
        /// </summary>
        public class s_sociaty_homebuilding_info_data
        {
            public readonly int id;
            public readonly int number_max;
            public readonly int upgrade_cost;
            public readonly int limit_level;
            public readonly int maintain_cost;
            public s_sociaty_homebuilding_info_data(int id, int number_max, int upgrade_cost, int limit_level, int maintain_cost)
            {
                this.id = id;
                this.number_max = number_max;
                this.upgrade_cost = upgrade_cost;
                this.limit_level = limit_level;
                this.maintain_cost = maintain_cost;
            }
        }

        /// <summary>
        /// Every accessor call in this class targets this table name.
        /// </summary>
        static string tableName = "s_sociaty_homebuilding_info";
        /// <summary>
        /// Shared id-keyed cache; GetDataById, readData and LoadAllData read from or add to it.
        /// </summary>
        public static Dictionary<int, s_sociaty_homebuilding_info_data> dataMap = new Dictionary<int, s_sociaty_homebuilding_info_data>();

        /// <summary>
        /// Whole-table row count, independent of how many records are cached.
        /// </summary>
        public static int GetDataCount()
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return count;
        }

        /// <summary>
        /// Row count for the given parallel col, op and value condition arrays.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return count;
        }

        /// <summary>
        /// On a cache miss, selects the row with this id. It returns false without touching dataMap
        /// if no row comes back; otherwise it caches the row and returns true.
        /// </summary>
        private static bool AddData(int idParm)
        {
            string id = System.Convert.ToString(idParm);
            SqliteDataReader readerA = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { id });
            if (!readerA.Read()) { return false; }

            s_sociaty_homebuilding_info_data item = gen_item(readerA);
            dataMap.Add(item.id, item);

            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        /// <summary>
        /// Cache-first access by id. The database is hit only on a miss, and a missing id yields
        /// null plus a log line.
        /// </summary>
        public static s_sociaty_homebuilding_info_data GetDataById(int id)
        {
            if (!dataMap.ContainsKey(id))
            {
                bool success = AddData(id);
                if (!success)
                {
                    Debuger.Log("this id cant be found: " + id);
                    return null;
                }
            }
            return dataMap[id];
        }

        /// <summary>
        /// Reads every remaining reader row. Records with unseen ids are cached, and all records
        /// are returned in reader order.
        /// </summary>
        private static List<s_sociaty_homebuilding_info_data> readData(SqliteDataReader reader)
        {
            List<s_sociaty_homebuilding_info_data> list = new List<s_sociaty_homebuilding_info_data>();
            while (reader.Read())
            {
                s_sociaty_homebuilding_info_data item = gen_item(reader);
                // Checking first keeps readData from throwing when a query returns an id that
                // GetDataById or an earlier query already cached.
                if (!dataMap.ContainsKey(item.id))
                {
                    dataMap.Add(item.id, item);
                }
                list.Add(item);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return list;
        }

        /// <summary>
        /// Forwards the conditions to SelectWhere with every column selected.
        /// </summary>
        public static List<s_sociaty_homebuilding_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
             new string[] { "*" }, col, op, value);
            List<s_sociaty_homebuilding_info_data> dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Additionally forwards orderItem and orderOp to SelectWhere.
        /// </summary>
        public static List<s_sociaty_homebuilding_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
             new string[] { "*" }, col, op, value, orderItem, orderOp);
            List<s_sociaty_homebuilding_info_data> dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Additionally forwards start and count to SelectWhere.
        /// </summary>
        public static List<s_sociaty_homebuilding_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
             new string[] { "*" }, col, op, value, start, count);
            List<s_sociaty_homebuilding_info_data> dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Additionally forwards both the ordering arrays and start/count.
        /// </summary>
        public static List<s_sociaty_homebuilding_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
             new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
            List<s_sociaty_homebuilding_info_data> dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Full reload: the cache is cleared, then each table row is added in reader order.
        /// </summary>
        public static void LoadAllData()
        {
            UnLoadAllData();
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read())
            {
                s_sociaty_homebuilding_info_data item = gen_item(reader);
                // A duplicate id within the table would make this Add throw, because the
                // dictionary was cleared only once before the loop.
                dataMap.Add(item.id, item);
            }
            App.game.dataBaseMgr.staticDBA.Close();
        }

        /// <summary>
        /// Builds a record from the current row by looking up five integer columns by name, so a
        /// renamed column breaks this read.
        /// </summary>
        static s_sociaty_homebuilding_info_data gen_item(SqliteDataReader dataReader)
        {
              int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
              int number_max = dataReader.GetInt32(dataReader.GetOrdinal("number_max"));
              int upgrade_cost = dataReader.GetInt32(dataReader.GetOrdinal("upgrade_cost"));
              int limit_level = dataReader.GetInt32(dataReader.GetOrdinal("limit_level"));
              int maintain_cost = dataReader.GetInt32(dataReader.GetOrdinal("maintain_cost"));
            s_sociaty_homebuilding_info_data item = new s_sociaty_homebuilding_info_data(id, number_max, upgrade_cost, limit_level, maintain_cost);
            return item;
        }

        /// <summary>
        /// Empties the cache; records are read again lazily or by the next LoadAllData.
        /// </summary>
        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }
    }
}
