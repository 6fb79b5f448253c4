/*
 * Reads rows of the s_pvp_biwu_liansheng_info table, each an id with jifen and multi_language
 * integers, and caches them in dataMap by id. Single lookups go through GetDataById, which falls
 * back to a one-row query in AddData. Filtered queries pass their readers through readData, and
 * full loads use their own read loop. readData and LoadAllData each call Close on the shared
 * staticDBA after their loop.
 */
namespace Seed {
    using System;
    using System.Collections.Generic;
    using Mono.Data.Sqlite;
    
    
    internal class s_pvp_biwu_liansheng_info {
        private const string tableName = "s_pvp_biwu_liansheng_info";
        
        public static System.Collections.Generic.Dictionary<System.Int32, s_pvp_biwu_liansheng_info_data> dataMap = new Dictionary<int, s_pvp_biwu_liansheng_info_data>();
        
        /// <summary>
        /// Counts in the database through staticDBA, so the result covers the whole table no matter
        /// how much of it is cached.
        /// </summary>
        public static int GetDataCount() {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return count;
        }
        
        /// <summary>
        /// col, op and value are parallel arrays in the form AddData builds. Entry i names a
        /// column, an operator and a value, as in {"id"}, {"="}, {"12"} for id 12.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value) {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return count;
        }
        
        private static bool AddData(int idParm) {
            // The id is passed as text, so 12 becomes "12" in the value array.
            string idStr = Convert.ToString(idParm);
            SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, new string[] {
                        "id"}, new string[] {
                        "="}, new string[] {
                        idStr});
            if (dataReader.Read()) {
                s_pvp_biwu_liansheng_info_data data = gen_item(dataReader);
                dataMap.Add(data.id, data);
                App.game.dataBaseMgr.staticDBA.Close();
                return true;
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Returns the cached record, loading it on a miss. An id found in neither the cache nor
        /// the table is logged and yields null.
        /// </summary>
        public static s_pvp_biwu_liansheng_info_data GetDataById(int id) {
            if ((!dataMap.ContainsKey(id)) 
                        && (!AddData(id))) {
                Debuger.Log("this id cant be found: " + id);
                return null;
            }
            else {
                return dataMap[id];
            }
        }
        
        private static System.Collections.Generic.List<s_pvp_biwu_liansheng_info_data> readData(SqliteDataReader reader) {
            System.Collections.Generic.List<s_pvp_biwu_liansheng_info_data> dataList = new System.Collections.Generic.List<s_pvp_biwu_liansheng_info_data>();
            while (reader.Read()) {
                s_pvp_biwu_liansheng_info_data data = gen_item(reader);
                // Keeps the first cached record for an id, so repeated queries never replace
                // entries already in dataMap.
                if ((!dataMap.ContainsKey(data.id))) {
                    dataMap.Add(data.id, data);
                }
                dataList.Add(data);
            }
            // Close runs after the loop, including when the query matched no rows and the list
            // comes back empty.
            App.game.dataBaseMgr.staticDBA.Close();
            return dataList;
        }
        
        /// <summary>
        /// All four overloads select every column and differ only in what they forward to
        /// SelectWhere: the filter arrays alone, or with ordering arrays, with start and count, or
        /// with both. readData then builds, caches and returns the rows.
        /// </summary>
        public static System.Collections.Generic.List<s_pvp_biwu_liansheng_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, col, op, value);
            System.Collections.Generic.List<s_pvp_biwu_liansheng_info_data> dataList = readData(reader);
            return dataList;
        }
        
        public static System.Collections.Generic.List<s_pvp_biwu_liansheng_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, col, op, value, orderItem, orderOp);
            System.Collections.Generic.List<s_pvp_biwu_liansheng_info_data> dataList = readData(reader);
            return dataList;
        }
        
        public static System.Collections.Generic.List<s_pvp_biwu_liansheng_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, col, op, value, start, count);
            System.Collections.Generic.List<s_pvp_biwu_liansheng_info_data> dataList = readData(reader);
            return dataList;
        }
        
        public static System.Collections.Generic.List<s_pvp_biwu_liansheng_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, col, op, value, orderItem, orderOp, start, count);
            System.Collections.Generic.List<s_pvp_biwu_liansheng_info_data> dataList = readData(reader);
            return dataList;
        }
        
        public static void LoadAllData() {
            // Empties the cache first, so after this call dataMap holds the rows of the table and
            // nothing cached earlier.
            UnLoadAllData();
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read()) {
                s_pvp_biwu_liansheng_info_data data = gen_item(reader);
                dataMap.Add(data.id, data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
        }
        
        private static s_pvp_biwu_liansheng_info_data gen_item(SqliteDataReader dataReader) {
            int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int jifen = dataReader.GetInt32(dataReader.GetOrdinal("jifen"));
            int multi_language = dataReader.GetInt32(dataReader.GetOrdinal("multi_language"));
            return new s_pvp_biwu_liansheng_info_data(id, jifen, multi_language);
        }
        
        public static void UnLoadAllData() {
            dataMap.Clear();
        }

        /// <summary>
        /// Immutable row: its fields are readonly and assigned only in the constructor, so a cached
        /// record never changes after creation.
        /// </summary>
        public class s_pvp_biwu_liansheng_info_data {
            public readonly int id;
            
            public readonly int jifen;
            
            public readonly int multi_language;
            
            public s_pvp_biwu_liansheng_info_data(
                        int id, 
                        int jifen, 
                        int multi_language) {
                this.id = id;
                this.jifen = jifen;
                this.multi_language = multi_language;
            }
        }
    }
}
