/*
 * Reads the s_sign_info table into readonly records and caches them in a static id-keyed
 * dictionary that every caller shares. GetDataById checks the cache and queries a single row only
 * on a miss. GetDataByQuery returns every row matching parallel filter arrays and adds any new ids
 * to the cache. LoadAllData replaces the cache with the whole table. Row-to-record conversion is
 * done in one place, gen_item, so a column change needs edits there, in the record's fields and in
 * its constructor.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Data;

namespace Seed
{
    class s_sign_info
    {
        public class s_sign_info_data
        {
            public readonly int id;
            public readonly int month;
            public readonly int days;
            public readonly string drops;
            public readonly string name;
            public readonly int vip;
            public readonly string showid;
            public readonly int pet;
            /// <summary>
            /// Arguments are taken by position. gen_item must pass them in this exact order, and
            /// because month, days, vip and pet are all int, swapping two of them would compile and
            /// silently store wrong values.
            /// </summary>
            public s_sign_info_data(int id, int month, int days, string drops, string name, int vip, string showid, int pet)
            {
                this.id = id;
                this.month = month;
                this.days = days;
                this.drops = drops;
                this.name = name;
                this.vip = vip;
                this.showid = showid;
                this.pet = pet;
            }
        }
        private const string tableName = "s_sign_info";
        public s_sign_info()
        {

        }

        /// <summary>
        /// A record enters this map once per id. Later queries for that id return new objects but
        /// leave the cached one in place, until LoadAllData or UnLoadAllData clears the map.
        /// </summary>
        public static Dictionary<int, s_sign_info_data> dataMap = new Dictionary<int, s_sign_info_data>();

        /// <summary>
        /// Counts every row in the table through the database, whether or not dataMap holds them.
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
        /// Looks up one row with the single condition id = idParm, with the id written as decimal
        /// text. For example, 12 becomes "12". On a hit the record is cached and true is returned;
        /// otherwise false is returned.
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
            s_sign_info_data _data = gen_item(r);
            dataMap.Add(_data.id, _data);
            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        /// <summary>
        /// A cache hit returns at once with no database call. A miss costs one query, and a failed
        /// query returns null after logging the id.
        /// </summary>
        public static s_sign_info_data GetDataById(int id)
        {
            if (!dataMap.ContainsKey(id) && !AddData(id))
            {
                Debuger.Log("this id cant be found: "+id);
                return null;
            }
            return dataMap[id];
        }

        /// <summary>
        /// Reads until the reader is exhausted, so the list holds every matching row in the order
        /// the reader gives them. Close runs only after the loop, once all rows are consumed.
        /// </summary>
        private static List<s_sign_info_data> readData(SqliteDataReader reader)
        {
            List<s_sign_info_data> list = new List<s_sign_info_data>();
            while (reader.Read())
            {
                s_sign_info_data item = gen_item(reader);
                // The ContainsKey check lets a query return rows whose ids are already cached
                // without Add throwing.
                if (!dataMap.ContainsKey(item.id))
                {
                    dataMap.Add(item.id, item);
                }
                list.Add(item);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return list;
        }
        public static List<s_sign_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
                                                                       new string[] { "*" }, col, op, value);
            List<s_sign_info_data> list = readData(r);
            return list;
        }

        public static List<s_sign_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
                                                                       new string[] { "*" },
                                                                       col, op, value, orderItem, orderOp);
            List<s_sign_info_data> list = readData(r);
            return list;
        }

        /// <summary>
        /// start and count are handed to SelectWhere unchanged, along with the filter arrays. How
        /// they limit the rows is decided there.
        /// </summary>
        public static List<s_sign_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
                                                                       new string[] { "*" },
                                                                       col, op, value, start, count);
            List<s_sign_info_data> list = readData(r);
            return list;
        }

        public static List<s_sign_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
                                                                       new string[] { "*" },
                                                                       col, op, value, orderItem, orderOp, start, count);
            List<s_sign_info_data> list = readData(r);
            return list;
        }
        public static void LoadAllData()
        {
            // Without this clear, any id cached earlier by GetDataById or GetDataByQuery would
            // make Add below throw. A table holding one id twice would still throw.
            UnLoadAllData();
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (r.Read())
            {
                s_sign_info_data _data = gen_item(r);
                dataMap.Add(_data.id, _data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
        }
        private static s_sign_info_data gen_item(SqliteDataReader dataReader)
        {
                            // Each column is resolved by name through GetOrdinal and then read
                            // with the getter for its field type. The int columns use GetInt32 and
                            // the text columns use GetString, so a column stored under another
                            // type would fail here.
                            int __id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int __month = dataReader.GetInt32(dataReader.GetOrdinal("month"));
            int __days = dataReader.GetInt32(dataReader.GetOrdinal("days"));
            string __drops = dataReader.GetString(dataReader.GetOrdinal("drops"));
            string __name = dataReader.GetString(dataReader.GetOrdinal("name"));
            int __vip = dataReader.GetInt32(dataReader.GetOrdinal("vip"));
            string __showid = dataReader.GetString(dataReader.GetOrdinal("showid"));
            int __pet = dataReader.GetInt32(dataReader.GetOrdinal("pet"));

            return new s_sign_info_data(__id,__month,__days,__drops,__name,__vip,__showid,__pet);
        }
        #region 以下逻辑不用修改

        public static void UnLoadAllData()
        {

            dataMap.Clear();
        }
           #endregion
    }
}
