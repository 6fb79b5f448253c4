/*
 * Loads the s_skill_passivity_info table into readonly records and caches them in a static
 * dictionary keyed by id for reuse across calls. GetDataById first looks in the cache and
 * otherwise fetches one row with an id = condition. The GetDataByQuery overloads send parallel
 * filter arrays, and optionally ordering and start/count values, to SelectWhere. Their results go
 * through readData, which caches ids not yet held. LoadAllData clears the cache and fills it from
 * the full table. gen_item alone turns a reader row into a record.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Data;

namespace Seed
{
    class s_skill_passivity_info
    {
        /// <summary>
        /// Holds one table row as twelve readonly fields, so records shared through dataMap cannot
        /// be changed after gen_item creates them.
        /// </summary>
        public class s_skill_passivity_info_data
        {
            public readonly int id;
            public readonly int skilltype;
            public readonly int skillID;
            public readonly int skillname;
            public readonly int skilllevel;
            public readonly string skillIcon;
            public readonly int skillDescribe;
            public readonly string propertiesId;
            public readonly string propertiesUpId;
            public readonly int costType;
            public readonly int costId;
            public readonly int costNum;
            /// <summary>
            /// The argument order in gen_item must match this list exactly. Several neighbours
            /// share a type, such as costType, costId and costNum as ints, or propertiesId and
            /// propertiesUpId as strings, so a swap would compile and store wrong values.
            /// </summary>
            public s_skill_passivity_info_data(int id, int skilltype, int skillID, int skillname, int skilllevel, string skillIcon, int skillDescribe, string propertiesId, string propertiesUpId, int costType, int costId, int costNum)
            {
                this.id = id;
                this.skilltype = skilltype;
                this.skillID = skillID;
                this.skillname = skillname;
                this.skilllevel = skilllevel;
                this.skillIcon = skillIcon;
                this.skillDescribe = skillDescribe;
                this.propertiesId = propertiesId;
                this.propertiesUpId = propertiesUpId;
                this.costType = costType;
                this.costId = costId;
                this.costNum = costNum;
            }
        }
        private const string tableName = "s_skill_passivity_info";
        public s_skill_passivity_info()
        {

        }

        /// <summary>
        /// Survives across calls because it is static. Entries added by GetDataById or
        /// GetDataByQuery stay until UnLoadAllData or LoadAllData clears the map.
        /// </summary>
        public static Dictionary<int, s_skill_passivity_info_data> dataMap = new Dictionary<int, s_skill_passivity_info_data>();

        public static int GetDataCount()
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return count;
        }
        /// <summary>
        /// Each index across col, op and value forms one condition. The count is taken from the
        /// table and does not depend on what dataMap holds.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return count;
        }
        /// <summary>
        /// Turns idParm into text, so 25 becomes "25", and selects rows where id equals it. The
        /// first row is cached, and false is returned when there is none. Add would throw for an id
        /// already present, so the caller checks first.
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
            s_skill_passivity_info_data _data = gen_item(r);
            dataMap.Add(_data.id, _data);
            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        /// <summary>
        /// Returns the cached record when present. Otherwise it calls AddData, and when that also
        /// fails it logs the id and returns null.
        /// </summary>
        public static s_skill_passivity_info_data GetDataById(int id)
        {
            if (!dataMap.ContainsKey(id) && !AddData(id))
            {
                Debuger.Log("this id cant be found: "+id);
                return null;
            }
            return dataMap[id];
        }

        /// <summary>
        /// Builds a record for every row the reader returns. Only ids missing from dataMap are
        /// added to it, which keeps Add from throwing on repeated queries over the same rows.
        /// </summary>
        private static List<s_skill_passivity_info_data> readData(SqliteDataReader reader)
        {
            List<s_skill_passivity_info_data> list = new List<s_skill_passivity_info_data>();
            while (reader.Read())
            {
                s_skill_passivity_info_data item = gen_item(reader);
                if (!dataMap.ContainsKey(item.id))
                {
                    dataMap.Add(item.id, item);
                }
                list.Add(item);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return list;
        }
        public static List<s_skill_passivity_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
                                                                       new string[] { "*" }, col, op, value);
            List<s_skill_passivity_info_data> list = readData(r);
            return list;
        }

        public static List<s_skill_passivity_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
                                                                       new string[] { "*" },
                                                                       col, op, value, orderItem, orderOp);
            List<s_skill_passivity_info_data> list = readData(r);
            return list;
        }

        /// <summary>
        /// The start and count values pass unchanged to SelectWhere, which applies them to the
        /// query.
        /// </summary>
        public static List<s_skill_passivity_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
                                                                       new string[] { "*" },
                                                                       col, op, value, start, count);
            List<s_skill_passivity_info_data> list = readData(r);
            return list;
        }

        public static List<s_skill_passivity_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
                                                                       new string[] { "*" },
                                                                       col, op, value, orderItem, orderOp, start, count);
            List<s_skill_passivity_info_data> list = readData(r);
            return list;
        }
        /// <summary>
        /// Clears before loading because Add throws on an id already in the map, and earlier lazy
        /// lookups may have put some there. Two rows with the same id in the table would still
        /// throw.
        /// </summary>
        public static void LoadAllData()
        {
            UnLoadAllData();
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (r.Read())
            {
                s_skill_passivity_info_data _data = gen_item(r);
                dataMap.Add(_data.id, _data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
        }
        private static s_skill_passivity_info_data gen_item(SqliteDataReader dataReader)
        {
                            // Columns are resolved by name, so their order in the table is
                            // irrelevant. The int fields are read with GetInt32 and the text
                            // fields with GetString, and a column whose name or stored type
                            // differs makes the read throw.
                            int __id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int __skilltype = dataReader.GetInt32(dataReader.GetOrdinal("skilltype"));
            int __skillID = dataReader.GetInt32(dataReader.GetOrdinal("skillID"));
            int __skillname = dataReader.GetInt32(dataReader.GetOrdinal("skillname"));
            int __skilllevel = dataReader.GetInt32(dataReader.GetOrdinal("skilllevel"));
            string __skillIcon = dataReader.GetString(dataReader.GetOrdinal("skillIcon"));
            int __skillDescribe = dataReader.GetInt32(dataReader.GetOrdinal("skillDescribe"));
            string __propertiesId = dataReader.GetString(dataReader.GetOrdinal("propertiesId"));
            string __propertiesUpId = dataReader.GetString(dataReader.GetOrdinal("propertiesUpId"));
            int __costType = dataReader.GetInt32(dataReader.GetOrdinal("costType"));
            int __costId = dataReader.GetInt32(dataReader.GetOrdinal("costId"));
            int __costNum = dataReader.GetInt32(dataReader.GetOrdinal("costNum"));

            return new s_skill_passivity_info_data(__id,__skilltype,__skillID,__skillname,__skilllevel,__skillIcon,__skillDescribe,__propertiesId,__propertiesUpId,__costType,__costId,__costNum);
        }
        #region 以下逻辑不用修改

        public static void UnLoadAllData()
        {

            dataMap.Clear();
        }
           #endregion
    }
}
