/*
 * Serves rows of the s_pvp_biwu_info table from the static database and keeps them in a shared
 * cache keyed by id. GetDataById checks the cache first and queries for a single row only on a
 * miss. The GetDataByQuery overloads and LoadAllData read many rows, and every path builds its
 * records through gen_item. UnLoadAllData empties the cache, and LoadAllData calls it before
 * refilling, so a full load replaces the cache instead of merging into it.
 */
namespace Seed {
    using System;
    using System.Collections.Generic;
    using Mono.Data.Sqlite;
    
    
    internal class s_pvp_biwu_info {
        private const string tableName = "s_pvp_biwu_info";
        
        /// <summary>
        /// Shared by every method here and keyed by the id column. Because it is public, outside
        /// code sees, and can change, the same map and records.
        /// </summary>
        public static System.Collections.Generic.Dictionary<System.Int32, s_pvp_biwu_info_data> dataMap = new Dictionary<int, s_pvp_biwu_info_data>();
        
        public static int GetDataCount() {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return count;
        }
        
        public static int GetDataCount(string[] col, string[] op, string[] value) {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return count;
        }
        
        /// <summary>
        /// Fetches the row whose id equals idParm, caches it and returns true, or returns false
        /// when the query yields no row. Its only caller checks ContainsKey first, so
        /// Dictionary.Add does not meet an existing id here.
        /// </summary>
        private static bool AddData(int idParm) {
            string idStr = Convert.ToString(idParm);
            SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, new string[] {
                        "id"}, new string[] {
                        "="}, new string[] {
                        idStr});
            if (dataReader.Read()) {
                s_pvp_biwu_info_data data = gen_item(dataReader);
                dataMap.Add(data.id, data);
                App.game.dataBaseMgr.staticDBA.Close();
                return true;
            }
            else {
                return false;
            }
        }
        
        public static s_pvp_biwu_info_data GetDataById(int id) {
            // The && short-circuits, so the database is queried only on a cache miss. Example: id
            // 7, not cached but present in the table, is loaded by AddData and returned from
            // dataMap. If id 7 is in neither, it is logged and null comes back, so callers must
            // check for null.
            if ((!dataMap.ContainsKey(id)) 
                        && (!AddData(id))) {
                Debuger.Log("this id cant be found: " + id);
                return null;
            }
            else {
                return dataMap[id];
            }
        }
        
        /// <summary>
        /// Drains the reader and caches a row only when its id is new, so existing cache entries
        /// are never replaced. A row whose id was already cached is still returned, but as a newly
        /// built object rather than the cached instance.
        /// </summary>
        private static System.Collections.Generic.List<s_pvp_biwu_info_data> readData(SqliteDataReader reader) {
            System.Collections.Generic.List<s_pvp_biwu_info_data> dataList = new System.Collections.Generic.List<s_pvp_biwu_info_data>();
            while (reader.Read()) {
                s_pvp_biwu_info_data data = gen_item(reader);
                if ((!dataMap.ContainsKey(data.id))) {
                    dataMap.Add(data.id, data);
                }
                dataList.Add(data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return dataList;
        }
        
        public static System.Collections.Generic.List<s_pvp_biwu_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, col, op, value);
            System.Collections.Generic.List<s_pvp_biwu_info_data> dataList = readData(reader);
            return dataList;
        }
        
        public static System.Collections.Generic.List<s_pvp_biwu_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, col, op, value, orderItem, orderOp);
            System.Collections.Generic.List<s_pvp_biwu_info_data> dataList = readData(reader);
            return dataList;
        }
        
        public static System.Collections.Generic.List<s_pvp_biwu_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, col, op, value, start, count);
            System.Collections.Generic.List<s_pvp_biwu_info_data> dataList = readData(reader);
            return dataList;
        }
        
        public static System.Collections.Generic.List<s_pvp_biwu_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, col, op, value, orderItem, orderOp, start, count);
            System.Collections.Generic.List<s_pvp_biwu_info_data> dataList = readData(reader);
            return dataList;
        }
        
        /// <summary>
        /// Clearing first keeps ids from an earlier load from colliding in Add. An id repeated
        /// within the table itself would still make Dictionary.Add throw ArgumentException and stop
        /// the load part-way.
        /// </summary>
        public static void LoadAllData() {
            UnLoadAllData();
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read()) {
                s_pvp_biwu_info_data data = gen_item(reader);
                dataMap.Add(data.id, data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
        }

        /// <summary>
        /// Reads columns by name, so their order in the table does not matter, but a missing column
        /// name makes GetOrdinal throw.
        /// </summary>
        private static s_pvp_biwu_info_data gen_item(SqliteDataReader dataReader) {
            int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int multi_language = dataReader.GetInt32(dataReader.GetOrdinal("multi_language"));
            int allwin_number = dataReader.GetInt32(dataReader.GetOrdinal("allwin_number"));
            string rank = dataReader.GetString(dataReader.GetOrdinal("rank"));
            string title = dataReader.GetString(dataReader.GetOrdinal("title"));

            return new s_pvp_biwu_info_data(id, multi_language, allwin_number, rank, title);

        }
        
        public static void UnLoadAllData() {
            dataMap.Clear();
        }

        public class s_pvp_biwu_info_data {
            public readonly int id;
            
            public readonly int multi_language;
            
            public readonly int allwin_number;
            
            public readonly string rank;
            
            public readonly string title;
            
            public s_pvp_biwu_info_data(
                        int id, 
                        int multi_language, 
                        int allwin_number, 
                        string rank, 
                        string title) {
                this.id = id;
                this.multi_language = multi_language;
                this.allwin_number = allwin_number;
                this.rank = rank;
                this.title = title;
            }
        }
    }
}
