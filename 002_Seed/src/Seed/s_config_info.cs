/*
 * Caches rows of the s_config_info table as s_config_info_data records keyed by id, in the static
 * dataMap. Lookups by id load single rows on demand. LoadAllData replaces the map with every row,
 * and the filtered queries add any rows they read that are not cached yet. Apart from id, each
 * column is read as text, so callers get strings and convert them as needed.
 */
namespace Seed {
    using System.Collections.Generic;
    using Mono.Data.Sqlite;

    internal class s_config_info {
        private const string tableName = "s_config_info";
        public s_config_info() {}

        /// <summary>
        /// Shared id-to-record cache; UnLoadAllData empties it and the loading methods fill it.
        /// </summary>
        public static Dictionary<int, s_config_info_data> dataMap = new Dictionary<int, s_config_info_data>();
        public static int GetDataCount() {
            var c = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return c;
        }
        /// <summary>
        /// Database count of the rows matching the col/op/value filter.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value) {
            var c = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return c;
        }
        
        /// <summary>
        /// Selects id = the text of idParm and caches the first row returned. It returns false with
        /// the map unchanged when no row matches.
        /// </summary>
        static bool AddData(int idParm) {
            string id = System.Convert.ToString(idParm);
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{id});
            if(!reader.Read()) {
                return false;
            }
            var data = gen_item(reader);
            dataMap.Add(data.id, data);
            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }
        
        /// <summary>
        /// Cached lookup with lazy load. A hit skips the database entirely. A miss goes to AddData,
        /// and an id still not found is logged and returns null, with nothing cached for it.
        /// </summary>
        public static s_config_info_data GetDataById(int id) {
            if(!dataMap.ContainsKey(id)) {
                if(!AddData(id)) {
                    Debuger.Log("this id cant be found: " + id);
                    return null;
                }
            }
            return dataMap[id];
        }

        /// <summary>
        /// Turns every remaining row into a record and returns them all in order. Only ids not yet
        /// in dataMap are added, so existing cache entries stay the same objects.
        /// </summary>
        private static List<s_config_info_data> readData(SqliteDataReader reader) {
            var dataList = new List<s_config_info_data>();
            while (reader.Read()) {
                var data = gen_item(reader);
                if(!dataMap.ContainsKey(data.id)) {
                    dataMap.Add(data.id, data);
                }
                dataList.Add(data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return dataList;
        }

        public static List<s_config_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
            var dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Filter plus ordering, forwarded to SelectWhere.
        /// </summary>
        public static List<s_config_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
            var dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Filter plus start and count, forwarded to SelectWhere.
        /// </summary>
        public static List<s_config_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
            var dataList = readData(reader);
            return dataList;
        }

        public static List<s_config_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
            var dataList = readData(reader);
            return dataList;
        }
        
        /// <summary>
        /// Fresh full load after clearing the map. Two rows sharing an id would make Add throw
        /// midway.
        /// </summary>
        public static void LoadAllData() {
            UnLoadAllData();
            var reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read()) {
                var data = gen_item(reader);
                dataMap.Add(data.id, data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
        }

        /// <summary>
        /// name, type and number are all read with GetString, so even a numeric number column
        /// reaches callers as text, and each column must exist under that name.
        /// </summary>
        private static s_config_info_data gen_item(SqliteDataReader dataReader) {
            int id_index = dataReader.GetOrdinal("id");
            int id = dataReader.GetInt32(id_index);
            int name_index = dataReader.GetOrdinal("name");
            string name = dataReader.GetString(name_index);
            int type_index = dataReader.GetOrdinal("type");
            string type = dataReader.GetString(type_index);
            int number_index = dataReader.GetOrdinal("number");
            string number = dataReader.GetString(number_index);

            return new s_config_info_data(id, name, type, number);
        }

        public static void UnLoadAllData() {
            dataMap.Clear();
        }

        /// <summary>
        /// Read-only record of one config row; every field is assigned once, in the constructor.
        /// </summary>
        public class s_config_info_data {
            public readonly int id;
            public readonly string name;
            public readonly string type;
            public readonly string number;

            public s_config_info_data(int id, string name, string type, string number) {
                this.id = id;
                this.name = name;
                this.type = type;
                this.number = number;
            }
        }
    }
}
