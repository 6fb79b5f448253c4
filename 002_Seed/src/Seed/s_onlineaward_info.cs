/*
 * Turns rows of the s_onlineaward_info SQLite table into readonly records and caches them by id in
 * the static dataMap. Single-id reads go through GetDataById, which fetches a missing row with
 * AddData; filtered reads go through the GetDataByQuery overloads, which all pass their reader to
 * readData; LoadAllData clears the map and fills it from the whole table. Every path builds
 * records with gen_item, so the column list in gen_item and the record constructor must change
 * together.
 */
namespace Seed{
    using System.Collections.Generic;
    using System;
    using System.Data;
    using Mono.Data.Sqlite;

    class s_onlineaward_info {
        private const string tableName = "s_onlineaward_info";
        /// <summary>
        /// Immutable row record; level_min, level_max, time, text and drop_packet hold column
        /// values exactly as read, with time and drop_packet kept as strings.
        /// </summary>
        public class s_onlineaward_info_data{
            public readonly int id;
            public readonly int level_min;
            public readonly int level_max;
            public readonly string time;
            public readonly string text;
            public readonly string drop_packet;

            public s_onlineaward_info_data(int id, int level_min, int level_max, string time, string text, string drop_packet){
                this.id = id;
                this.level_min = level_min;
                this.level_max = level_max;
                this.time = time;
                this.text = text;
                this.drop_packet = drop_packet;
            }
        }

        /// <summary>
        /// Shared id-keyed cache for this table; it is public, so other code can read it directly,
        /// but it only holds what the load and query methods have put there.
        /// </summary>
        public static Dictionary<int, s_onlineaward_info_data> dataMap = new Dictionary<int, s_onlineaward_info_data>();

        /// <summary>
        /// Asks the database for the table's row count; cached entries play no part.
        /// </summary>
        public static int GetDataCount()
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return count;
        }

        /// <summary>
        /// Counts only rows matching the filter arrays, which go unchanged to GetRowCount.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return count;
        }

        /// <summary>
        /// Fetches one row by id, e.g. 7 becomes the filter "id" "=" "7", and adds it to dataMap;
        /// returns false when no row matches. It relies on the caller having checked that the id is
        /// absent, because Dictionary.Add throws on a duplicate key.
        /// </summary>
        static bool AddData(int idParm) {
            string queryKey = System.Convert.ToString(idParm);
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { queryKey });

            if(!sqReader.Read()) return false;

            s_onlineaward_info_data _s_onlineaward_info_data = gen_item(sqReader);

            dataMap.Add(_s_onlineaward_info_data.id, _s_onlineaward_info_data);
            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        /// <summary>
        /// Cache first, database second; a miss in both is logged and returns null, and since
        /// misses are not cached each repeated call for that id queries again.
        /// </summary>
        public static s_onlineaward_info_data GetDataById(int id) {
            if (!dataMap.ContainsKey(id)){
                if(!AddData(id)){
                    Debuger.Log("this id cant be found: " + id);
                    return null;
                }
            }
            return dataMap[id];
        }

        /// <summary>
        /// Shared by every GetDataByQuery overload: builds one record per row, caches ids not seen
        /// before, and returns all rows in reader order. An id already in the map keeps its old
        /// record there, while the returned list holds the fresh instance.
        /// </summary>
        static List<s_onlineaward_info_data> readData(SqliteDataReader reader)
        {
            List<s_onlineaward_info_data> lstData = new List<s_onlineaward_info_data>();
            while (reader.Read())
            {
                s_onlineaward_info_data _s_onlineaward_info_data = gen_item(reader);

                if (!dataMap.ContainsKey(_s_onlineaward_info_data.id))
                {
                    dataMap.Add(_s_onlineaward_info_data.id, _s_onlineaward_info_data);
                }
                lstData.Add(_s_onlineaward_info_data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return lstData;
        }

        public static List<s_onlineaward_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);
            List<s_onlineaward_info_data> lstData = readData(sqReader);
            return lstData;
        }

        /// <summary>
        /// Adds ordering columns and directions, passed through to SelectWhere alongside the
        /// filter.
        /// </summary>
        public static List<s_onlineaward_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);
            List<s_onlineaward_info_data> lstData = readData(sqReader);
            return lstData;
        }

        /// <summary>
        /// Adds start and count arguments, passed through to SelectWhere alongside the filter.
        /// </summary>
        public static List<s_onlineaward_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);
            List<s_onlineaward_info_data> lstData = readData(sqReader);
            return lstData;
        }

        public static List<s_onlineaward_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
            List<s_onlineaward_info_data> lstData = readData(sqReader);
            return lstData;
        }

        /// <summary>
        /// Full reload: the map is emptied before reading, so Add only throws if the table contains
        /// the same id twice.
        /// </summary>
        public static void LoadAllData() {
            UnLoadAllData();

            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

            while (sqReader.Read()) {
                s_onlineaward_info_data _s_onlineaward_info_data = gen_item(sqReader);

                dataMap.Add(_s_onlineaward_info_data.id, _s_onlineaward_info_data);
            }
            App.game.dataBaseMgr.staticDBA.Close();

        }

        /// <summary>
        /// Each column is located by name, so the reader must expose all six columns used here;
        /// level_min and level_max are read as Int32 and the rest besides id as strings.
        /// </summary>
        static s_onlineaward_info_data gen_item(SqliteDataReader dataReader) {
			int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int level_min = dataReader.GetInt32(dataReader.GetOrdinal("level_min"));
			int level_max = dataReader.GetInt32(dataReader.GetOrdinal("level_max"));
			string time = dataReader.GetString(dataReader.GetOrdinal("time"));
			string text = dataReader.GetString(dataReader.GetOrdinal("text"));
			string drop_packet = dataReader.GetString(dataReader.GetOrdinal("drop_packet"));

            return new s_onlineaward_info_data(id,level_min,level_max,time,text,drop_packet);
        }

        /// <summary>
        /// Empties the cache; the next GetDataById or query fetches rows from the database again.
        /// </summary>
        public static void UnLoadAllData() {
            dataMap.Clear();
        }
    }
}
