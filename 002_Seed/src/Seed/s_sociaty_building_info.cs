/*
 * Serves rows of the s_sociaty_building_info table, each with an id, three integer columns and one
 * text column, from a static dictionary that fills on demand. A miss in GetDataById triggers
 * AddData, a one-row select by id. Query overloads pass caller-supplied condition arrays to the
 * shared database accessor and collect the results through readData, which also stores unseen ids.
 * LoadAllData reloads everything after clearing, and UnLoadAllData just empties the dictionary.
 * gen_item is the single place where reader columns map onto record fields.
 */
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;

namespace Seed
{
    class s_sociaty_building_info
    {
        /// <summary>
        /// Immutable record for one table row; image is the only string field, and the rest are
        /// integers.
        /// </summary>
        public class s_sociaty_building_info_data
        {
            public readonly int id;
            public readonly int name;
            public readonly string image;
            public readonly int details;
            public readonly int buttom;
            public s_sociaty_building_info_data(int id, int name, string image, int details, int buttom)
            {
                this.id = id;
                this.name = name;
                this.image = image;
                this.details = details;
                this.buttom = buttom;
            }
        }

        static string tableName = "s_sociaty_building_info";
        /// <summary>
        /// Process-wide cache keyed by the row id. Every public read path consults or fills it,
        /// except the count methods.
        /// </summary>
        public static Dictionary<int, s_sociaty_building_info_data> dataMap = new Dictionary<int, s_sociaty_building_info_data>();

        /// <summary>
        /// Row count taken from the table; it ignores dataMap entirely.
        /// </summary>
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
        /// Returns true and caches the row when a record with this id exists; otherwise returns
        /// false.
        /// </summary>
        private static bool AddData(int idParm)
        {
            string id = System.Convert.ToString(idParm);
            SqliteDataReader readerA = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { id });
            if (!readerA.Read()) { return false; }

            s_sociaty_building_info_data item = gen_item(readerA);
            // Stores the record under the id read from the row, which equals idParm because of the
            // id = idParm condition.
            dataMap.Add(item.id, item);

            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        /// <summary>
        /// On a miss the database is queried once per call until the id is found, because failures
        /// are not cached.
        /// </summary>
        public static s_sociaty_building_info_data GetDataById(int id)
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
            // Example: after LoadAllData has filled the cache, this returns directly and no query
            // runs.
            return dataMap[id];
        }

        /// <summary>
        /// Converts each reader row with gen_item. New ids go into dataMap, and every row, cached
        /// or not, goes into the returned list in reader order.
        /// </summary>
        private static List<s_sociaty_building_info_data> readData(SqliteDataReader reader)
        {
            List<s_sociaty_building_info_data> list = new List<s_sociaty_building_info_data>();
            while (reader.Read())
            {
                s_sociaty_building_info_data item = gen_item(reader);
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
        /// Plain filtered query with parallel col, op and value arrays.
        /// </summary>
        public static List<s_sociaty_building_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
             new string[] { "*" }, col, op, value);
            List<s_sociaty_building_info_data> dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Filtered query that also forwards orderItem and orderOp to SelectWhere.
        /// </summary>
        public static List<s_sociaty_building_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
             new string[] { "*" }, col, op, value, orderItem, orderOp);
            List<s_sociaty_building_info_data> dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Filtered query that also forwards start and count to SelectWhere.
        /// </summary>
        public static List<s_sociaty_building_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
             new string[] { "*" }, col, op, value, start, count);
            List<s_sociaty_building_info_data> dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Filtered query that forwards both the ordering arrays and start/count.
        /// </summary>
        public static List<s_sociaty_building_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
             new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
            List<s_sociaty_building_info_data> dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Reloads the whole table into a freshly cleared cache.
        /// </summary>
        public static void LoadAllData()
        {
            // Without the clear, any id cached earlier would make the Add below throw.
            UnLoadAllData();
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read())
            {
                s_sociaty_building_info_data item = gen_item(reader);
                dataMap.Add(item.id, item);
            }
            // Called after the loop has consumed every row.
            App.game.dataBaseMgr.staticDBA.Close();
        }

        /// <summary>
        /// Maps columns by name; image is read with GetString and the others with GetInt32, so each
        /// column's stored type must suit its reader call.
        /// </summary>
        static s_sociaty_building_info_data gen_item(SqliteDataReader dataReader)
        {
              int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
              int name = dataReader.GetInt32(dataReader.GetOrdinal("name"));
             string  image = dataReader.GetString(dataReader.GetOrdinal("image"));
              int details = dataReader.GetInt32(dataReader.GetOrdinal("details"));
              int buttom = dataReader.GetInt32(dataReader.GetOrdinal("buttom"));
            s_sociaty_building_info_data item = new s_sociaty_building_info_data(id, name, image, details, buttom);
            return item;
        }

        /// <summary>
        /// Clears the dictionary only; the table itself is not modified.
        /// </summary>
        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }
    }
}
