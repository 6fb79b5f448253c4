/*
 * Reads the s_skill_open_info table into immutable records, all of whose fields are int, and holds
 * them in a static dictionary keyed by id. GetDataById serves ids from that dictionary and queries
 * one row on a miss. GetDataByQuery runs filtered, ordered or limited selects and caches any new
 * ids. LoadAllData rebuilds the dictionary from the full table. Record construction goes through
 * gen_item alone, and the record-building paths call Close on staticDBA after reading their rows.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Data;

namespace Seed
{
    class s_skill_open_info
    {
        public class s_skill_open_info_data
        {
            public readonly int id;
            public readonly int career;
            public readonly int type;
            public readonly int skillId1;
            public readonly int skillLevel1;
            public readonly int skillId2;
            public readonly int skillLevel2;
            /// <summary>
            /// Every parameter is int, so the compiler cannot catch arguments passed in the wrong
            /// order. The order in gen_item's return statement must stay aligned with this
            /// signature, skillId1 before skillLevel1 and so on.
            /// </summary>
            public s_skill_open_info_data(int id, int career, int type, int skillId1, int skillLevel1, int skillId2, int skillLevel2)
            {
                this.id = id;
                this.career = career;
                this.type = type;
                this.skillId1 = skillId1;
                this.skillLevel1 = skillLevel1;
                this.skillId2 = skillId2;
                this.skillLevel2 = skillLevel2;
            }
        }
        private const string tableName = "s_skill_open_info";
        public s_skill_open_info()
        {

        }

        /// <summary>
        /// Holds at most one record per id, because every insertion into it is either guarded by
        /// ContainsKey or follows a clear. The one unguarded Add, in LoadAllData, runs right after
        /// the map is emptied.
        /// </summary>
        public static Dictionary<int, s_skill_open_info_data> dataMap = new Dictionary<int, s_skill_open_info_data>();

        public static int GetDataCount()
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return count;
        }
        /// <summary>
        /// Forwards the filter arrays to GetRowCount. With col {"career"}, op {"="}, value {"1"},
        /// the database counts the rows that meet that one condition.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return count;
        }
        /// <summary>
        /// Issues the query id = idParm, with idParm converted to text, and caches the first row
        /// read. A call for an id already cached would make Add throw, which is why only
        /// GetDataById calls it, and only after checking the map.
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
            s_skill_open_info_data _data = gen_item(r);
            dataMap.Add(_data.id, _data);
            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        /// <summary>
        /// Repeated calls for the same id hit the database at most once while the id stays cached.
        /// An unknown id is logged and returns null each time, because nothing is cached for it.
        /// </summary>
        public static s_skill_open_info_data GetDataById(int id)
        {
            if (!dataMap.ContainsKey(id) && !AddData(id))
            {
                Debuger.Log("this id cant be found: "+id);
                return null;
            }
            return dataMap[id];
        }

        /// <summary>
        /// The reader is drained completely before Close, so callers get every matching row. The
        /// returned list can repeat ids and can hold objects other than those stored in dataMap.
        /// </summary>
        private static List<s_skill_open_info_data> readData(SqliteDataReader reader)
        {
            List<s_skill_open_info_data> list = new List<s_skill_open_info_data>();
            while (reader.Read())
            {
                s_skill_open_info_data item = gen_item(reader);
                if (!dataMap.ContainsKey(item.id))
                {
                    dataMap.Add(item.id, item);
                }
                list.Add(item);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return list;
        }
        public static List<s_skill_open_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
                                                                       new string[] { "*" }, col, op, value);
            List<s_skill_open_info_data> list = readData(r);
            return list;
        }

        public static List<s_skill_open_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
                                                                       new string[] { "*" },
                                                                       col, op, value, orderItem, orderOp);
            List<s_skill_open_info_data> list = readData(r);
            return list;
        }

        /// <summary>
        /// start and count go to SelectWhere untouched. Their effect on which rows come back
        /// belongs to that method.
        /// </summary>
        public static List<s_skill_open_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
                                                                       new string[] { "*" },
                                                                       col, op, value, start, count);
            List<s_skill_open_info_data> list = readData(r);
            return list;
        }

        public static List<s_skill_open_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
                                                                       new string[] { "*" },
                                                                       col, op, value, orderItem, orderOp, start, count);
            List<s_skill_open_info_data> list = readData(r);
            return list;
        }
        public static void LoadAllData()
        {
            // UnLoadAllData runs first. Otherwise ids cached earlier would collide with the
            // table's rows and make Add throw partway through the load.
            UnLoadAllData();
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (r.Read())
            {
                s_skill_open_info_data _data = gen_item(r);
                dataMap.Add(_data.id, _data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
        }
        private static s_skill_open_info_data gen_item(SqliteDataReader dataReader)
        {
                            // All seven columns are read with GetInt32 after resolving each name
                            // through GetOrdinal. A column that is missing or that holds something
                            // GetInt32 cannot return makes the read throw.
                            int __id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int __career = dataReader.GetInt32(dataReader.GetOrdinal("career"));
            int __type = dataReader.GetInt32(dataReader.GetOrdinal("type"));
            int __skillId1 = dataReader.GetInt32(dataReader.GetOrdinal("skillId1"));
            int __skillLevel1 = dataReader.GetInt32(dataReader.GetOrdinal("skillLevel1"));
            int __skillId2 = dataReader.GetInt32(dataReader.GetOrdinal("skillId2"));
            int __skillLevel2 = dataReader.GetInt32(dataReader.GetOrdinal("skillLevel2"));

            return new s_skill_open_info_data(__id,__career,__type,__skillId1,__skillLevel1,__skillId2,__skillLevel2);
        }
        #region 以下逻辑不用修改

        public static void UnLoadAllData()
        {

            dataMap.Clear();
        }
           #endregion
    }
}
