/*
 * Keeps rows of the s_common_properties_info table in a static id-keyed map of
 * s_common_properties_info_data. Rows are loaded on demand by GetDataById, in bulk by LoadAllData,
 * or as a side effect of the filtered queries. Each row carries an id, a float factor and two
 * integer columns, all parsed in gen_item. The methods reach the database only through
 * App.game.dataBaseMgr.staticDBA.
 */
namespace Seed {
    using System.Collections.Generic;
    using Mono.Data.Sqlite;

    internal class s_common_properties_info {
        private const string tableName = "s_common_properties_info";
        public s_common_properties_info() {}

        /// <summary>
        /// Shared cache of parsed rows by id; it fills through lookups, queries and LoadAllData,
        /// and empties through UnLoadAllData.
        /// </summary>
        public static Dictionary<int, s_common_properties_info_data> dataMap = new Dictionary<int, s_common_properties_info_data>();
        public static int GetDataCount() {
            var c = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return c;
        }
        /// <summary>
        /// Filtered count from the table, using parallel col/op/value arrays.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value) {
            var c = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return c;
        }
        
        /// <summary>
        /// Queries id = the decimal text of idParm and caches the first row found. It returns false
        /// on no row and leaves dataMap untouched.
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
        /// Returns the cached record when present. Otherwise it loads it once through AddData; an
        /// unknown id is logged and yields null each time it is asked for.
        /// </summary>
        public static s_common_properties_info_data GetDataById(int id) {
            if(!dataMap.ContainsKey(id)) {
                if(!AddData(id)) {
                    Debuger.Log("this id cant be found: " + id);
                    return null;
                }
            }
            return dataMap[id];
        }

        /// <summary>
        /// Builds a list from every row the reader yields and caches the ones whose id is not yet
        /// mapped. A row already cached still appears in the list as a new instance.
        /// </summary>
        private static List<s_common_properties_info_data> readData(SqliteDataReader reader) {
            var dataList = new List<s_common_properties_info_data>();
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

        public static List<s_common_properties_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
            var dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Forwards orderItem and orderOp to SelectWhere along with the filter.
        /// </summary>
        public static List<s_common_properties_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
            var dataList = readData(reader);
            return dataList;
        }

        public static List<s_common_properties_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
            var dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Forwards ordering together with start and count.
        /// </summary>
        public static List<s_common_properties_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
            var dataList = readData(reader);
            return dataList;
        }
        
        /// <summary>
        /// Rebuilds the cache from the whole table after clearing it. A duplicate id in the table
        /// makes Add throw.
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
        /// factor is read with GetFloat, so the record keeps a single-precision value. The other
        /// three columns are read with GetInt32, each located by name.
        /// </summary>
        private static s_common_properties_info_data gen_item(SqliteDataReader dataReader) {
            int id_index = dataReader.GetOrdinal("id");
            int id = dataReader.GetInt32(id_index);
            int factor_index = dataReader.GetOrdinal("factor");
            float factor = dataReader.GetFloat(factor_index);
            int name_index = dataReader.GetOrdinal("name");
            int name = dataReader.GetInt32(name_index);
            int illustration_index = dataReader.GetOrdinal("illustration");
            int illustration = dataReader.GetInt32(illustration_index);

            return new s_common_properties_info_data(id, factor, name, illustration);
        }

        public static void UnLoadAllData() {
            dataMap.Clear();
        }

        /// <summary>
        /// Read-only record; its fields are fixed at construction.
        /// </summary>
        public class s_common_properties_info_data {
            public readonly int id;
            public readonly float factor;
            public readonly int name;
            public readonly int illustration;

            public s_common_properties_info_data(int id, float factor, int name, int illustration) {
                this.id = id;
                this.factor = factor;
                this.name = name;
                this.illustration = illustration;
            }
        }
    }
}
