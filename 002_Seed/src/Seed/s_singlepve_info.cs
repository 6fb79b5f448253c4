/*
 * Maps the s_singlepve_info table onto readonly records and caches them in a static dictionary
 * keyed by id. The dictionary is shared by all lookups. It grows lazily through GetDataById and
 * the GetDataByQuery overloads, is replaced wholesale by LoadAllData, and is emptied by
 * UnLoadAllData. Every query is sent to App.game.dataBaseMgr.staticDBA with parallel col, op and
 * value arrays. The shown record-building reads call Close on that object once their rows are
 * read, and gen_item is the single place where a row becomes a record.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Data;

namespace Seed
{
    class s_singlepve_info
    {
        /// <summary>
        /// One row of the table. Its thirteen fields are readonly, so a record handed out from
        /// dataMap cannot be changed by the code that receives it.
        /// </summary>
        public class s_singlepve_info_data
        {
            public readonly int id;
            /// <summary>
            /// ChapterName and mapName hold int values, not text, as gen_item reads them with
            /// GetInt32.
            /// </summary>
            public readonly int ChapterName;
            public readonly int mapName;
            public readonly string mapIcon;
            public readonly string maps;
            public readonly int elite_maps;
            public readonly int level1_stars;
            public readonly int level2_stars;
            public readonly int level3_stars;
            public readonly string level1_drops;
            public readonly string level2_drops;
            public readonly string level3_drops;
            public readonly string maps_position;
            /// <summary>
            /// The positional order here must match the argument list at the end of gen_item. Long
            /// runs of same-typed parameters, such as the three level stars ints and the three
            /// level drops strings, would accept a swap without any compile error.
            /// </summary>
            public s_singlepve_info_data(int id, int ChapterName, int mapName, string mapIcon, string maps, int elite_maps, int level1_stars, int level2_stars, int level3_stars, string level1_drops, string level2_drops, string level3_drops, string maps_position)
            {
                this.id = id;
                this.ChapterName = ChapterName;
                this.mapName = mapName;
                this.mapIcon = mapIcon;
                this.maps = maps;
                this.elite_maps = elite_maps;
                this.level1_stars = level1_stars;
                this.level2_stars = level2_stars;
                this.level3_stars = level3_stars;
                this.level1_drops = level1_drops;
                this.level2_drops = level2_drops;
                this.level3_drops = level3_drops;
                this.maps_position = maps_position;
            }
        }
        private const string tableName = "s_singlepve_info";
        public s_singlepve_info()
        {

        }

        /// <summary>
        /// Being static and public, this map outlives any instance of the class. The empty
        /// constructor above adds nothing to it.
        /// </summary>
        public static Dictionary<int, s_singlepve_info_data> dataMap = new Dictionary<int, s_singlepve_info_data>();

        public static int GetDataCount()
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return count;
        }
        /// <summary>
        /// Filters use parallel arrays. Index i of col, op and value together make one condition,
        /// for example {"id"}, {"="}, {"3"}. The result is a database count, not the size of
        /// dataMap.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return count;
        }
        /// <summary>
        /// Called only for an id already known to be absent from dataMap, because Add throws on a
        /// duplicate key. It returns false when the id = idParm query yields no row.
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
            s_singlepve_info_data _data = gen_item(r);
            dataMap.Add(_data.id, _data);
            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        /// <summary>
        /// For id 3: if dataMap has it, the cached record is returned. If not, AddData queries the
        /// table. A found row is cached and returned, while a missing one logs the id and returns
        /// null.
        /// </summary>
        public static s_singlepve_info_data GetDataById(int id)
        {
            if (!dataMap.ContainsKey(id) && !AddData(id))
            {
                Debuger.Log("this id cant be found: "+id);
                return null;
            }
            return dataMap[id];
        }

        /// <summary>
        /// Shared by all four GetDataByQuery overloads. A record whose id is already cached is
        /// still added to the list, but the map keeps its earlier object.
        /// </summary>
        private static List<s_singlepve_info_data> readData(SqliteDataReader reader)
        {
            List<s_singlepve_info_data> list = new List<s_singlepve_info_data>();
            while (reader.Read())
            {
                s_singlepve_info_data item = gen_item(reader);
                if (!dataMap.ContainsKey(item.id))
                {
                    dataMap.Add(item.id, item);
                }
                list.Add(item);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return list;
        }
        public static List<s_singlepve_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
                                                                       new string[] { "*" }, col, op, value);
            List<s_singlepve_info_data> list = readData(r);
            return list;
        }

        /// <summary>
        /// orderItem and orderOp are forwarded to SelectWhere with the filter arrays. Sorting is
        /// done by that call, and readData keeps the order the reader yields.
        /// </summary>
        public static List<s_singlepve_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
                                                                       new string[] { "*" },
                                                                       col, op, value, orderItem, orderOp);
            List<s_singlepve_info_data> list = readData(r);
            return list;
        }

        public static List<s_singlepve_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
                                                                       new string[] { "*" },
                                                                       col, op, value, start, count);
            List<s_singlepve_info_data> list = readData(r);
            return list;
        }

        /// <summary>
        /// Combines the filter, ordering and start/count arguments in one SelectWhere call. All of
        /// them are passed through without change.
        /// </summary>
        public static List<s_singlepve_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
                                                                       new string[] { "*" },
                                                                       col, op, value, orderItem, orderOp, start, count);
            List<s_singlepve_info_data> list = readData(r);
            return list;
        }
        public static void LoadAllData()
        {
            // The map must be emptied first because Add in the loop throws on any id it already
            // holds.
            UnLoadAllData();
            SqliteDataReader r = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (r.Read())
            {
                s_singlepve_info_data _data = gen_item(r);
                dataMap.Add(_data.id, _data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
        }
        private static s_singlepve_info_data gen_item(SqliteDataReader dataReader)
        {
                            // Each value is read by column name, so reordering table columns is
                            // harmless. A column that is renamed, missing or of another type makes
                            // the read throw.
                            int __id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int __ChapterName = dataReader.GetInt32(dataReader.GetOrdinal("ChapterName"));
            int __mapName = dataReader.GetInt32(dataReader.GetOrdinal("mapName"));
            string __mapIcon = dataReader.GetString(dataReader.GetOrdinal("mapIcon"));
            string __maps = dataReader.GetString(dataReader.GetOrdinal("maps"));
            int __elite_maps = dataReader.GetInt32(dataReader.GetOrdinal("elite_maps"));
            int __level1_stars = dataReader.GetInt32(dataReader.GetOrdinal("level1_stars"));
            int __level2_stars = dataReader.GetInt32(dataReader.GetOrdinal("level2_stars"));
            int __level3_stars = dataReader.GetInt32(dataReader.GetOrdinal("level3_stars"));
            string __level1_drops = dataReader.GetString(dataReader.GetOrdinal("level1_drops"));
            string __level2_drops = dataReader.GetString(dataReader.GetOrdinal("level2_drops"));
            string __level3_drops = dataReader.GetString(dataReader.GetOrdinal("level3_drops"));
            string __maps_position = dataReader.GetString(dataReader.GetOrdinal("maps_position"));

            return new s_singlepve_info_data(__id,__ChapterName,__mapName,__mapIcon,__maps,__elite_maps,__level1_stars,__level2_stars,__level3_stars,__level1_drops,__level2_drops,__level3_drops,__maps_position);
        }
        #region 以下逻辑不用修改

        public static void UnLoadAllData()
        {

            dataMap.Clear();
        }
           #endregion
    }
}
