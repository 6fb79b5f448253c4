/*
 * Caches rows of the s_resource_fuben_info table, keyed by id, on top of the static database
 * access object. A caller can fetch one record with GetDataById, which queries only on a cache
 * miss. Filtered, ordered or ranged queries also cache their results, and LoadAllData loads the
 * whole table at once. UnLoadAllData drops everything, after which lookups go back to the
 * database.
 */
namespace Seed {
    using System;
    using System.Collections.Generic;
    using Mono.Data.Sqlite;
    
    
    internal class s_resource_fuben_info {
        private const string tableName = "s_resource_fuben_info";
        
        /// <summary>
        /// Static, so its contents persist across calls and are shared by every caller until
        /// cleared.
        /// </summary>
        public static System.Collections.Generic.Dictionary<System.Int32, s_resource_fuben_info_data> dataMap = new Dictionary<int, s_resource_fuben_info_data>();
        
        /// <summary>
        /// Counts come from the table, not from dataMap.
        /// </summary>
        public static int GetDataCount() {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return count;
        }
        
        public static int GetDataCount(string[] col, string[] op, string[] value) {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return count;
        }
        
        /// <summary>
        /// The query uses a single filter: id equals the given value as text. A hit is turned into
        /// a record by gen_item and added to dataMap.
        /// </summary>
        private static bool AddData(int idParm) {
            string idStr = Convert.ToString(idParm);
            SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, new string[] {
                        "id"}, new string[] {
                        "="}, new string[] {
                        idStr});
            if (dataReader.Read()) {
                s_resource_fuben_info_data data = gen_item(dataReader);
                dataMap.Add(data.id, data);
                App.game.dataBaseMgr.staticDBA.Close();
                return true;
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Returns null for an unknown id after logging it. An id loaded earlier, by any query or
        /// by a full load, is served without a database call.
        /// </summary>
        public static s_resource_fuben_info_data GetDataById(int id) {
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
        /// Shared tail of all GetDataByQuery overloads: reads every row, caches ids not yet
        /// present, and collects all rows in the order the reader returns them before closing
        /// staticDBA. An empty result yields an empty list, not null.
        /// </summary>
        private static System.Collections.Generic.List<s_resource_fuben_info_data> readData(SqliteDataReader reader) {
            System.Collections.Generic.List<s_resource_fuben_info_data> dataList = new System.Collections.Generic.List<s_resource_fuben_info_data>();
            while (reader.Read()) {
                s_resource_fuben_info_data data = gen_item(reader);
                if ((!dataMap.ContainsKey(data.id))) {
                    dataMap.Add(data.id, data);
                }
                dataList.Add(data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return dataList;
        }
        
        public static System.Collections.Generic.List<s_resource_fuben_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, col, op, value);
            System.Collections.Generic.List<s_resource_fuben_info_data> dataList = readData(reader);
            return dataList;
        }
        
        public static System.Collections.Generic.List<s_resource_fuben_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, col, op, value, orderItem, orderOp);
            System.Collections.Generic.List<s_resource_fuben_info_data> dataList = readData(reader);
            return dataList;
        }
        
        public static System.Collections.Generic.List<s_resource_fuben_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, col, op, value, start, count);
            System.Collections.Generic.List<s_resource_fuben_info_data> dataList = readData(reader);
            return dataList;
        }
        
        /// <summary>
        /// The fullest overload: the filter arrays, ordering arrays, start and count all reach
        /// SelectWhere in one call.
        /// </summary>
        public static System.Collections.Generic.List<s_resource_fuben_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, col, op, value, orderItem, orderOp, start, count);
            System.Collections.Generic.List<s_resource_fuben_info_data> dataList = readData(reader);
            return dataList;
        }
        
        /// <summary>
        /// Replaces the cache with the full table, so afterwards GetDataById never queries for an
        /// id that exists in the table.
        /// </summary>
        public static void LoadAllData() {
            UnLoadAllData();
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read()) {
                s_resource_fuben_info_data data = gen_item(reader);
                dataMap.Add(data.id, data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
        }

        /// <summary>
        /// Names must match table columns exactly, because GetOrdinal resolves them. name and
        /// describe are read as integers, while showimages and pvemap are read as strings, so the
        /// column types must agree.
        /// </summary>
        private static s_resource_fuben_info_data gen_item(SqliteDataReader dataReader) {
            int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int name = dataReader.GetInt32(dataReader.GetOrdinal("name"));
            string showimages = dataReader.GetString(dataReader.GetOrdinal("showimages"));
            int describe = dataReader.GetInt32(dataReader.GetOrdinal("describe"));
            string pvemap = dataReader.GetString(dataReader.GetOrdinal("pvemap"));
            int dropout = dataReader.GetInt32(dataReader.GetOrdinal("dropout"));
            int requirdlevel = dataReader.GetInt32(dataReader.GetOrdinal("requirdlevel"));

            return new s_resource_fuben_info_data(id, name, showimages, describe, pvemap, dropout, requirdlevel);

        }
        
        public static void UnLoadAllData() {
            dataMap.Clear();
        }

        /// <summary>
        /// Read-only record for one row: its readonly fields mean cached instances handed to
        /// several callers cannot be reassigned.
        /// </summary>
        public class s_resource_fuben_info_data {
            public readonly int id;
            
            public readonly int name;
            
            public readonly string showimages;
            
            public readonly int describe;
            
            public readonly string pvemap;
            
            public readonly int dropout;
            
            public readonly int requirdlevel;
            
            public s_resource_fuben_info_data(
                        int id, 
                        int name, 
                        string showimages, 
                        int describe, 
                        string pvemap, 
                        int dropout, 
                        int requirdlevel) {
                this.id = id;
                this.name = name;
                this.showimages = showimages;
                this.describe = describe;
                this.pvemap = pvemap;
                this.dropout = dropout;
                this.requirdlevel = requirdlevel;
            }
        }
    }
}
