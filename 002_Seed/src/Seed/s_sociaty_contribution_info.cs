/*
 * Provides cached access to the s_sociaty_contribution_info table, whose rows hold an integer id
 * and three floating-point values. Records live in a static dictionary keyed by id, filled row by
 * row by GetDataById through AddData, in batches by the GetDataByQuery overloads through readData,
 * or completely by LoadAllData. gen_item reads the three values with GetFloat. Counts come from
 * the table rather than the cache. UnLoadAllData resets the dictionary so that later reads consult
 * the database again.
 */
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;

namespace Seed
{
    class s_sociaty_contribution_info
    {
        /// <summary>
        /// Holds one row. gold, money and token are floats, unlike the all-integer records of the
        /// other tables.
        /// </summary>
        public class s_sociaty_contribution_info_data
        {
            public readonly int id;
            public readonly float gold;
            public readonly float money;
            public readonly float token;
            public s_sociaty_contribution_info_data(int id, float gold, float money, float token)
            {
                this.id = id;
                this.gold = gold;
                this.money = money;
                this.token = token;
            }
        }

        static string tableName = "s_sociaty_contribution_info";
        /// <summary>
        /// Static cache shared across the program; entries stay until UnLoadAllData or LoadAllData
        /// clears them.
        /// </summary>
        public static Dictionary<int, s_sociaty_contribution_info_data> dataMap = new Dictionary<int, s_sociaty_contribution_info_data>();

        public static int GetDataCount()
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return count;
        }

        /// <summary>
        /// Filtered row count; the arrays are forwarded unchanged to GetRowCount.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return count;
        }

        /// <summary>
        /// Reads the single row whose id equals idParm and caches it. The bool tells GetDataById
        /// whether the row existed.
        /// </summary>
        private static bool AddData(int idParm)
        {
            string id = System.Convert.ToString(idParm);
            // Uses the parallel-array condition form, here col "id", op "=" and the id converted
            // to text.
            SqliteDataReader readerA = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { id });
            if (!readerA.Read()) { return false; }

            s_sociaty_contribution_info_data item = gen_item(readerA);
            dataMap.Add(item.id, item);

            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        /// <summary>
        /// Example: a call with id 3 that is not cached runs AddData. If row 3 exists, it is cached
        /// and returned; if not, "this id cant be found: 3" is logged and null is returned.
        /// </summary>
        public static s_sociaty_contribution_info_data GetDataById(int id)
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
        /// Turns a query's reader into a list. The cache takes only ids it lacks, so an earlier
        /// cached record is not replaced by a later read.
        /// </summary>
        private static List<s_sociaty_contribution_info_data> readData(SqliteDataReader reader)
        {
            List<s_sociaty_contribution_info_data> list = new List<s_sociaty_contribution_info_data>();
            while (reader.Read())
            {
                s_sociaty_contribution_info_data item = gen_item(reader);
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
        /// Returns all rows matching the conditions and caches any that are new.
        /// </summary>
        public static List<s_sociaty_contribution_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
             new string[] { "*" }, col, op, value);
            List<s_sociaty_contribution_info_data> dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Same as the plain query, with ordering arrays passed through to SelectWhere.
        /// </summary>
        public static List<s_sociaty_contribution_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
             new string[] { "*" }, col, op, value, orderItem, orderOp);
            List<s_sociaty_contribution_info_data> dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Same as the plain query, with start and count passed through to SelectWhere.
        /// </summary>
        public static List<s_sociaty_contribution_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
             new string[] { "*" }, col, op, value, start, count);
            List<s_sociaty_contribution_info_data> dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Same as the plain query, with both ordering arrays and start/count passed through.
        /// </summary>
        public static List<s_sociaty_contribution_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
             new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
            List<s_sociaty_contribution_info_data> dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Rebuilds dataMap from the entire table, clearing it first so Add cannot collide with
        /// older entries.
        /// </summary>
        public static void LoadAllData()
        {
            UnLoadAllData();
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read())
            {
                s_sociaty_contribution_info_data item = gen_item(reader);
                // Adds without a check, so two table rows sharing an id would make Add throw.
                dataMap.Add(item.id, item);
            }
            App.game.dataBaseMgr.staticDBA.Close();
        }

        /// <summary>
        /// Reads id as an integer and gold, money and token with GetFloat, each column located by
        /// name.
        /// </summary>
        static s_sociaty_contribution_info_data gen_item(SqliteDataReader dataReader)
        {
              int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
              float gold = dataReader.GetFloat(dataReader.GetOrdinal("gold"));
              float money = dataReader.GetFloat(dataReader.GetOrdinal("money"));
              float token = dataReader.GetFloat(dataReader.GetOrdinal("token"));
            s_sociaty_contribution_info_data item = new s_sociaty_contribution_info_data(id, gold, money, token);
            return item;
        }

        /// <summary>
        /// Drops every cached record; the next GetDataById for any id goes back to the database.
        /// </summary>
        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }
    }
}
