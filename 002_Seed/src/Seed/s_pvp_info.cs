/*
 * Supplies rows of the s_pvp_info table, sixteen columns per row, and caches them in dataMap by
 * id. The start and rotation values are kept as text. GetDataById serves from the cache and, on a
 * miss, asks AddData for the one matching row, while the GetDataByQuery overloads and LoadAllData
 * read many rows. gen_item is the only place that maps a reader row to an s_pvp_info_data, so a
 * column change touches gen_item and the data class together.
 */
namespace Seed {
    using System;
    using System.Collections.Generic;
    using Mono.Data.Sqlite;
    
    
    internal class s_pvp_info {
        private const string tableName = "s_pvp_info";
        
        /// <summary>
        /// Id-keyed cache shared by all methods. Records stay here until UnLoadAllData or
        /// LoadAllData clears the map, or outside code edits this public field.
        /// </summary>
        public static System.Collections.Generic.Dictionary<System.Int32, s_pvp_info_data> dataMap = new Dictionary<int, s_pvp_info_data>();
        
        public static int GetDataCount() {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return count;
        }
        
        public static int GetDataCount(string[] col, string[] op, string[] value) {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return count;
        }
        
        /// <summary>
        /// One-row load for GetDataById: selects all columns where id equals idParm. On a hit it
        /// builds the record, adds it to the cache, closes staticDBA and returns true.
        /// </summary>
        private static bool AddData(int idParm) {
            string idStr = Convert.ToString(idParm);
            SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, new string[] {
                        "id"}, new string[] {
                        "="}, new string[] {
                        idStr});
            // Only the first row is read. Because the query filters on id, a second row could
            // appear only if the table repeats an id.
            if (dataReader.Read()) {
                s_pvp_info_data data = gen_item(dataReader);
                dataMap.Add(data.id, data);
                App.game.dataBaseMgr.staticDBA.Close();
                return true;
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Example: with dataMap empty, GetDataById(3) finds no key, AddData(3) loads row 3, and
        /// the method returns dataMap[3]. A second call for 3 skips the database. If row 3 does not
        /// exist, a message is logged and null is returned.
        /// </summary>
        public static s_pvp_info_data GetDataById(int id) {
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
        /// Builds one record per row but adds it to the cache only for unseen ids, so previously
        /// cached records stay in place. The returned list can therefore hold a new object for an
        /// id whose cached record is a different instance.
        /// </summary>
        private static System.Collections.Generic.List<s_pvp_info_data> readData(SqliteDataReader reader) {
            System.Collections.Generic.List<s_pvp_info_data> dataList = new System.Collections.Generic.List<s_pvp_info_data>();
            while (reader.Read()) {
                s_pvp_info_data data = gen_item(reader);
                if ((!dataMap.ContainsKey(data.id))) {
                    dataMap.Add(data.id, data);
                }
                dataList.Add(data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return dataList;
        }
        
        public static System.Collections.Generic.List<s_pvp_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, col, op, value);
            System.Collections.Generic.List<s_pvp_info_data> dataList = readData(reader);
            return dataList;
        }
        
        public static System.Collections.Generic.List<s_pvp_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, col, op, value, orderItem, orderOp);
            System.Collections.Generic.List<s_pvp_info_data> dataList = readData(reader);
            return dataList;
        }
        
        /// <summary>
        /// start and count go to SelectWhere unchanged, and readData caches and lists whatever rows
        /// come back.
        /// </summary>
        public static System.Collections.Generic.List<s_pvp_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, col, op, value, start, count);
            System.Collections.Generic.List<s_pvp_info_data> dataList = readData(reader);
            return dataList;
        }
        
        public static System.Collections.Generic.List<s_pvp_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] {
                        "*"}, col, op, value, orderItem, orderOp, start, count);
            System.Collections.Generic.List<s_pvp_info_data> dataList = readData(reader);
            return dataList;
        }
        
        /// <summary>
        /// Refills the cache from the whole table after clearing it. A duplicated id in the table
        /// makes Dictionary.Add throw ArgumentException before the loop finishes.
        /// </summary>
        public static void LoadAllData() {
            UnLoadAllData();
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read()) {
                s_pvp_info_data data = gen_item(reader);
                dataMap.Add(data.id, data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
        }
        
        /// <summary>
        /// Each field is read by column name through GetOrdinal, so the table's column order is
        /// irrelevant. The getter chosen for each column must match the stored type, and a missing
        /// column makes GetOrdinal throw.
        /// </summary>
        private static s_pvp_info_data gen_item(SqliteDataReader dataReader) {
            int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int mapName = dataReader.GetInt32(dataReader.GetOrdinal("mapName"));
            string mapIcon = dataReader.GetString(dataReader.GetOrdinal("mapIcon"));
            int scene = dataReader.GetInt32(dataReader.GetOrdinal("scene"));
            int type = dataReader.GetInt32(dataReader.GetOrdinal("type"));
            int requiredLevel = dataReader.GetInt32(dataReader.GetOrdinal("requiredLevel"));
            int team = dataReader.GetInt32(dataReader.GetOrdinal("team"));
            // The start and rotation columns are read as strings and stored unconverted; nothing
            // here parses them into numbers.
            string startX = dataReader.GetString(dataReader.GetOrdinal("startX"));
            string startY = dataReader.GetString(dataReader.GetOrdinal("startY"));
            string startZ = dataReader.GetString(dataReader.GetOrdinal("startZ"));
            string rotationX = dataReader.GetString(dataReader.GetOrdinal("rotationX"));
            string rotationY = dataReader.GetString(dataReader.GetOrdinal("rotationY"));
            string rotationZ = dataReader.GetString(dataReader.GetOrdinal("rotationZ"));
            string rotationW = dataReader.GetString(dataReader.GetOrdinal("rotationW"));
            int supportLiveModel = dataReader.GetInt32(dataReader.GetOrdinal("supportLiveModel"));
            int supportTimeModel = dataReader.GetInt32(dataReader.GetOrdinal("supportTimeModel"));

            // The argument order must follow the constructor's parameter order. Many neighbouring
            // parameters share a type, so swapping two int or string arguments would still
            // compile.
            return new s_pvp_info_data(id, mapName, mapIcon, scene, type, requiredLevel, team, startX, startY, startZ, rotationX, rotationY, rotationZ, rotationW, supportLiveModel, supportTimeModel);

        }
        
        public static void UnLoadAllData() {
            dataMap.Clear();
        }

        /// <summary>
        /// Immutable record of one s_pvp_info row: all sixteen fields are readonly and set only in
        /// the constructor.
        /// </summary>
        public class s_pvp_info_data {
            public readonly int id;
            
            public readonly int mapName;
            
            public readonly string mapIcon;
            
            public readonly int scene;
            
            public readonly int type;
            
            public readonly int requiredLevel;
            
            public readonly int team;
            
            public readonly string startX;
            
            public readonly string startY;
            
            public readonly string startZ;
            
            public readonly string rotationX;
            
            public readonly string rotationY;
            
            public readonly string rotationZ;
            
            public readonly string rotationW;
            
            public readonly int supportLiveModel;
            
            public readonly int supportTimeModel;
            
            public s_pvp_info_data(
                        int id, 
                        int mapName, 
                        string mapIcon, 
                        int scene, 
                        int type, 
                        int requiredLevel, 
                        int team, 
                        string startX, 
                        string startY, 
                        string startZ, 
                        string rotationX, 
                        string rotationY, 
                        string rotationZ, 
                        string rotationW, 
                        int supportLiveModel, 
                        int supportTimeModel) {
                this.id = id;
                this.mapName = mapName;
                this.mapIcon = mapIcon;
                this.scene = scene;
                this.type = type;
                this.requiredLevel = requiredLevel;
                this.team = team;
                this.startX = startX;
                this.startY = startY;
                this.startZ = startZ;
                this.rotationX = rotationX;
                this.rotationY = rotationY;
                this.rotationZ = rotationZ;
                this.rotationW = rotationW;
                this.supportLiveModel = supportLiveModel;
                this.supportTimeModel = supportTimeModel;
            }
        }
    }
}
