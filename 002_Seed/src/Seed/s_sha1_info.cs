/*
 * Loads rows of the s_sha1_info table into immutable records and keeps them in a static dictionary
 * keyed by id. GetDataById answers from the dictionary and falls back to a one-row query, which
 * stores what it finds. GetDataByQuery builds a record for each matching row and stores the ones
 * whose id is new. LoadAllData empties the dictionary and refills it from the whole table. Each
 * path turns a row into a record through gen_item, and the paths that build records then call
 * Close on the shared staticDBA object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Data;

namespace Seed
{
    class s_sha1_info
    {
        public class s_sha1_info_data
        {
            public readonly int id;
            public readonly string sha1;
            public s_sha1_info_data(int id, string sha1)
            {
                this.id = id;
                this.sha1 = sha1;
            }
        }
        private const string tableName = "s_sha1_info";
        public s_sha1_info()
        {

        }

        /// <summary>
        /// Shared by every caller. GetDataById and GetDataByQuery fill it lazily, and LoadAllData
        /// fills it in full. It is public, so direct edits skip those paths.
        /// </summary>
        public static Dictionary<int, s_sha1_info_data> dataMap = new Dictionary<int, s_sha1_info_data>();

        public static int GetDataCount()
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return count;
        }
        /// <summary>
        /// col, op and value are parallel arrays with one condition per index, as AddData shows
        /// with {"id"}, {"="}, {"7"} for id 7. The count comes from the database, not from dataMap.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return count;
        }
        /// <summary>
        /// Returns false when no row has this id. The id is turned into text, so 7 becomes "7",
        /// because SelectWhere takes string values. Dictionary.Add throws on an id already held, so
        /// this runs only after a ContainsKey check.
        /// </summary>
        private static bool AddData(int idParm)
        {
            string id = Convert.ToString(idParm);
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
                                                        new string[] { "*" },
                                                        new string[] { "id" },
                                                        new string[] { "=" },
                                                        new string[] { id });
            if (!r.Read())
            {
                return false;
            }
            s_sha1_info_data _data = gen_item(r);
            dataMap.Add(_data.id, _data);
            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        public static s_sha1_info_data GetDataById(int id)
        {
            // && short-circuits, so AddData runs only for an id not yet cached. An id missing from
            // both the cache and the table produces a log line and null, which callers must
            // handle.
            if (!dataMap.ContainsKey(id) && !AddData(id))
            {
                Debuger.Log("this id cant be found: "+id);
                return null;
            }
            return dataMap[id];
        }

        /// <summary>
        /// If an id is already cached, dataMap keeps the older record while the list gets the one
        /// just built. The two can then be different objects with the same values.
        /// </summary>
        private static List<s_sha1_info_data> readData(SqliteDataReader reader)
        {
            List<s_sha1_info_data> list = new List<s_sha1_info_data>();
            while (reader.Read())
            {
                s_sha1_info_data item = gen_item(reader);
                if (!dataMap.ContainsKey(item.id))
                {
                    dataMap.Add(item.id, item);
                }
                list.Add(item);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return list;
        }
        public static List<s_sha1_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
                                                                       new string[] { "*" }, col, op, value);
            List<s_sha1_info_data> list = readData(r);
            return list;
        }

        public static List<s_sha1_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
                                                                       new string[] { "*" },
                                                                       col, op, value, orderItem, orderOp);
            List<s_sha1_info_data> list = readData(r);
            return list;
        }

        public static List<s_sha1_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
                                                                       new string[] { "*" },
                                                                       col, op, value, start, count);
            List<s_sha1_info_data> list = readData(r);
            return list;
        }

        public static List<s_sha1_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
                                                                       new string[] { "*" },
                                                                       col, op, value, orderItem, orderOp, start, count);
            List<s_sha1_info_data> list = readData(r);
            return list;
        }
        public static void LoadAllData()
        {
            // Clearing first matters because Add below throws on any id already held, such as one
            // cached earlier by GetDataById.
            UnLoadAllData();
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (r.Read())
            {
                s_sha1_info_data _data = gen_item(r);
                dataMap.Add(_data.id, _data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
        }
        private static s_sha1_info_data gen_item(SqliteDataReader dataReader)
        {
                            // Columns are found by name, so their order in the table does not
                            // matter. A missing or renamed column makes GetOrdinal throw.
                            int __id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            string __sha1 = dataReader.GetString(dataReader.GetOrdinal("sha1"));

            return new s_sha1_info_data(__id, __sha1);
        }
        #region 以下逻辑不用修改

        public static void UnLoadAllData()
        {

            dataMap.Clear();
        }
           #endregion
    }
}
