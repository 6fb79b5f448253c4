/*
 * Looks up rows of the s_recharge_info table in the static database and caches them as immutable
 * s_recharge_info_data records keyed by id. Lookups by id hit dataMap first and fall back to a
 * single-row query. Filtered queries go through SelectWhere and readData, and LoadAllData rebuilds
 * the whole cache. Every row, however it is fetched, is converted by gen_item, which reads
 * integer, string and two float columns by name.
 */
namespace Seed {
    using System;
    using System.Collections.Generic;
    using Mono.Data.Sqlite;
    
    
    internal class s_recharge_info {
        private const string tableName = "s_recharge_info";
        
        /// <summary>
        /// Cache shared across every method. Once added, an entry is kept until the map is cleared,
        /// and later reads of the same id reuse it.
        /// </summary>
        public static System.Collections.Generic.Dictionary<System.Int32, s_recharge_info_data> dataMap = new Dictionary<int, s_recharge_info_data>();
        
        public static int GetDataCount() {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return count;
        }
        
        /// <summary>
        /// Filtered count computed by the database. col, op and value line up by index, as AddData
        /// shows with {"id"}, {"="} and the id as text.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value) {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return count;
        }
        
        /// <summary>
        /// Loads one row by id into the cache. A false result means no row matched, and nothing is
        /// added in that case.
        /// </summary>
        private static bool AddData(int idParm) {
            string idStr = Convert.ToString(idParm);
            SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, new string[] {
                        "id"}, new string[] {
                        "="}, new string[] {
                        idStr});
            if (dataReader.Read()) {
                s_recharge_info_data data = gen_item(dataReader);
                dataMap.Add(data.id, data);
                App.game.dataBaseMgr.staticDBA.Close();
                // Close follows the cache insert, after gen_item has finished reading the row.
                return true;
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Cached ids return with no database access. For an uncached id the second condition runs
        /// AddData, and only when that also fails is the id logged and null returned.
        /// </summary>
        public static s_recharge_info_data GetDataById(int id) {
            if ((!dataMap.ContainsKey(id)) 
                        && (!AddData(id))) {
                Debuger.Log("this id cant be found: " + id);
                return null;
            }
            else {
                return dataMap[id];
            }
        }
        
        private static System.Collections.Generic.List<s_recharge_info_data> readData(SqliteDataReader reader) {
            System.Collections.Generic.List<s_recharge_info_data> dataList = new System.Collections.Generic.List<s_recharge_info_data>();
            while (reader.Read()) {
                s_recharge_info_data data = gen_item(reader);
                // Skipping known ids keeps Dictionary.Add from throwing when a query returns rows
                // already cached by an earlier lookup.
                if ((!dataMap.ContainsKey(data.id))) {
                    dataMap.Add(data.id, data);
                }
                dataList.Add(data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return dataList;
        }
        
        public static System.Collections.Generic.List<s_recharge_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, col, op, value);
            System.Collections.Generic.List<s_recharge_info_data> dataList = readData(reader);
            return dataList;
        }
        
        /// <summary>
        /// orderItem and orderOp are forwarded to SelectWhere alongside the filter arrays. readData
        /// then processes the result, as it does for every other query overload.
        /// </summary>
        public static System.Collections.Generic.List<s_recharge_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, col, op, value, orderItem, orderOp);
            System.Collections.Generic.List<s_recharge_info_data> dataList = readData(reader);
            return dataList;
        }
        
        public static System.Collections.Generic.List<s_recharge_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, col, op, value, start, count);
            System.Collections.Generic.List<s_recharge_info_data> dataList = readData(reader);
            return dataList;
        }
        
        public static System.Collections.Generic.List<s_recharge_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, col, op, value, orderItem, orderOp, start, count);
            System.Collections.Generic.List<s_recharge_info_data> dataList = readData(reader);
            return dataList;
        }
        
        public static void LoadAllData() {
            // Clearing before the read means each id is new to the map, so Add fails only if the
            // table itself repeats an id.
            UnLoadAllData();
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read()) {
                s_recharge_info_data data = gen_item(reader);
                dataMap.Add(data.id, data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
        }

        private static s_recharge_info_data gen_item(SqliteDataReader dataReader) {
            int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int type = dataReader.GetInt32(dataReader.GetOrdinal("type"));
            string icon = dataReader.GetString(dataReader.GetOrdinal("icon"));
            string name = dataReader.GetString(dataReader.GetOrdinal("name"));
            int productdesc = dataReader.GetInt32(dataReader.GetOrdinal("productdesc"));
            string bundleid = dataReader.GetString(dataReader.GetOrdinal("bundleid"));
            int diamond = dataReader.GetInt32(dataReader.GetOrdinal("diamond"));
            int vipexp = dataReader.GetInt32(dataReader.GetOrdinal("vipexp"));
            int extra = dataReader.GetInt32(dataReader.GetOrdinal("extra"));
            // cost and cost1 are read with GetFloat, so they are held as single-precision values.
            // The remaining numeric columns here are read with GetInt32.
            float cost = dataReader.GetFloat(dataReader.GetOrdinal("cost"));
            float cost1 = dataReader.GetFloat(dataReader.GetOrdinal("cost1"));

            return new s_recharge_info_data(id, type, icon, name, productdesc, bundleid, diamond, vipexp, extra, cost, cost1);

        }
        
        public static void UnLoadAllData() {
            dataMap.Clear();
        }

        /// <summary>
        /// One row as readonly fields, assigned once in the constructor in the same order gen_item
        /// passes them.
        /// </summary>
        public class s_recharge_info_data {
            public readonly int id;
            
            public readonly int type;
            
            public readonly string icon;
            
            public readonly string name;
            
            public readonly int productdesc;
            
            public readonly string bundleid;
            
            public readonly int diamond;
            
            public readonly int vipexp;
            
            public readonly int extra;
            
            public readonly float cost;
            
            public readonly float cost1;
            
            public s_recharge_info_data(
                        int id, 
                        int type, 
                        string icon, 
                        string name, 
                        int productdesc, 
                        string bundleid, 
                        int diamond, 
                        int vipexp, 
                        int extra, 
                        float cost, 
                        float cost1) {
                this.id = id;
                this.type = type;
                this.icon = icon;
                this.name = name;
                this.productdesc = productdesc;
                this.bundleid = bundleid;
                this.diamond = diamond;
                this.vipexp = vipexp;
                this.extra = extra;
                this.cost = cost;
                this.cost1 = cost1;
            }
        }
    }
}
