/*
 * Maps rows of the s_pass_mapinfo_info SQLite table to readonly records and keeps them in a static
 * id-keyed dataMap. GetDataById checks the map and falls back to AddData for a single row, the
 * GetDataByQuery overloads forward filter, order and range arguments to SelectWhere and hand the
 * reader to readData, and LoadAllData empties the map before loading every row. gen_item is the
 * only place that reads columns, so a schema change is handled there and in the record
 * constructor.
 */
namespace Seed{
    using System.Collections.Generic;
    using System;
    using System.Data;
    using Mono.Data.Sqlite;

    class s_pass_mapinfo_info {
        private const string tableName = "s_pass_mapinfo_info";
        /// <summary>
        /// Row record with id, box, coordinate and icon; coordinate is kept as the raw string from
        /// the table.
        /// </summary>
        public class s_pass_mapinfo_info_data{
            public readonly int id;
            public readonly int box;
            public readonly string coordinate;
            public readonly string icon;

            public s_pass_mapinfo_info_data(int id, int box, string coordinate, string icon){
                this.id = id;
                this.box = box;
                this.coordinate = coordinate;
                this.icon = icon;
            }
        }

        /// <summary>
        /// Static cache for this table, filled lazily by lookups and queries or all at once by
        /// LoadAllData.
        /// </summary>
        public static Dictionary<int, s_pass_mapinfo_info_data> dataMap = new Dictionary<int, s_pass_mapinfo_info_data>();

        public static int GetDataCount()
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return count;
        }

        /// <summary>
        /// Filtered count computed by the database; the filter arrays go unchanged to GetRowCount.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return count;
        }

        /// <summary>
        /// Single-row load: the id is turned into text, e.g. 15 becomes "15", and matched with "="
        /// on column "id". A found row is added to dataMap, which would throw if the id were
        /// already there, so only call it after a failed ContainsKey check as GetDataById does.
        /// </summary>
        static bool AddData(int idParm) {
            string queryKey = System.Convert.ToString(idParm);
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { queryKey });

            if(!sqReader.Read()) return false;

            s_pass_mapinfo_info_data _s_pass_mapinfo_info_data = gen_item(sqReader);

            dataMap.Add(_s_pass_mapinfo_info_data.id, _s_pass_mapinfo_info_data);
            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        /// <summary>
        /// Cached record if present, else a database fetch; null plus a log line when the id has no
        /// row, and such misses are retried on the next call.
        /// </summary>
        public static s_pass_mapinfo_info_data GetDataById(int id) {
            if (!dataMap.ContainsKey(id)){
                if(!AddData(id)){
                    Debuger.Log("this id cant be found: " + id);
                    return null;
                }
            }
            return dataMap[id];
        }

        /// <summary>
        /// Common reader loop for the query overloads. New ids are added to the cache, existing
        /// ones are left as they are, and every row goes into the returned list, so list entries
        /// for already-cached ids are distinct objects from those in the map.
        /// </summary>
        static List<s_pass_mapinfo_info_data> readData(SqliteDataReader reader)
        {
            List<s_pass_mapinfo_info_data> lstData = new List<s_pass_mapinfo_info_data>();
            while (reader.Read())
            {
                s_pass_mapinfo_info_data _s_pass_mapinfo_info_data = gen_item(reader);

                if (!dataMap.ContainsKey(_s_pass_mapinfo_info_data.id))
                {
                    dataMap.Add(_s_pass_mapinfo_info_data.id, _s_pass_mapinfo_info_data);
                }
                lstData.Add(_s_pass_mapinfo_info_data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return lstData;
        }

        public static List<s_pass_mapinfo_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);
            List<s_pass_mapinfo_info_data> lstData = readData(sqReader);
            return lstData;
        }

        /// <summary>
        /// Adds orderItem and orderOp, forwarded with the filter to SelectWhere.
        /// </summary>
        public static List<s_pass_mapinfo_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);
            List<s_pass_mapinfo_info_data> lstData = readData(sqReader);
            return lstData;
        }

        public static List<s_pass_mapinfo_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);
            List<s_pass_mapinfo_info_data> lstData = readData(sqReader);
            return lstData;
        }

        /// <summary>
        /// Combines ordering with start and count, all forwarded to SelectWhere.
        /// </summary>
        public static List<s_pass_mapinfo_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
            List<s_pass_mapinfo_info_data> lstData = readData(sqReader);
            return lstData;
        }

        /// <summary>
        /// Because the map is cleared first, Add fails here only for an id that appears more than
        /// once in the table.
        /// </summary>
        public static void LoadAllData() {
            UnLoadAllData();

            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

            while (sqReader.Read()) {
                s_pass_mapinfo_info_data _s_pass_mapinfo_info_data = gen_item(sqReader);

                dataMap.Add(_s_pass_mapinfo_info_data.id, _s_pass_mapinfo_info_data);
            }
            App.game.dataBaseMgr.staticDBA.Close();

        }

        /// <summary>
        /// Reads id and box as Int32 and coordinate and icon as strings, each located by column
        /// name, so the reader must carry all four columns.
        /// </summary>
        static s_pass_mapinfo_info_data gen_item(SqliteDataReader dataReader) {
			int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int box = dataReader.GetInt32(dataReader.GetOrdinal("box"));
			string coordinate = dataReader.GetString(dataReader.GetOrdinal("coordinate"));
			string icon = dataReader.GetString(dataReader.GetOrdinal("icon"));

            return new s_pass_mapinfo_info_data(id,box,coordinate,icon);
        }

        /// <summary>
        /// Empties dataMap; it fills again as lookups and queries run.
        /// </summary>
        public static void UnLoadAllData() {
            dataMap.Clear();
        }
    }
}
