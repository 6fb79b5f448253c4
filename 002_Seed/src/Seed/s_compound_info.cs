/*
 * Caches rows of the s_compound_info table as s_compound_info_data records keyed by id, in the
 * static dataMap. GetDataById loads a missing id through AddData on first request. LoadAllData
 * replaces the map with the whole table. The GetDataByQuery overloads pass filters, ordering and
 * start/count to staticDBA.SelectWhere, and they cache any rows they return that are new to the
 * map. gen_item is the single place where a reader row becomes a record.
 */
namespace Seed {
    using System.Collections.Generic;
    using Mono.Data.Sqlite;

    internal class s_compound_info {
        private const string tableName = "s_compound_info";
        public s_compound_info() {}

        /// <summary>
        /// Id-keyed store of parsed rows, shared by every caller of this class.
        /// </summary>
        public static Dictionary<int, s_compound_info_data> dataMap = new Dictionary<int, s_compound_info_data>();
        /// <summary>
        /// Total rows in the table, counted by the database rather than from dataMap.
        /// </summary>
        public static int GetDataCount() {
            var c = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return c;
        }
        /// <summary>
        /// Count of the rows matching the parallel col/op/value filter.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value) {
            var c = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return c;
        }
        
        /// <summary>
        /// Looks up the row whose id equals idParm as text, for instance 15 as "15", and adds the
        /// first match to dataMap. It returns false if the reader yields nothing. The map must not
        /// already hold the id, because Add would throw.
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
        /// First call for an id loads and caches it; later calls return the cached object. An
        /// absent id is logged, returns null, and is queried again on the next call.
        /// </summary>
        public static s_compound_info_data GetDataById(int id) {
            if(!dataMap.ContainsKey(id)) {
                if(!AddData(id)) {
                    Debuger.Log("this id cant be found: " + id);
                    return null;
                }
            }
            return dataMap[id];
        }

        /// <summary>
        /// Collects all rows into the list in reader order and adds only unseen ids to the cache,
        /// so cached entries are not replaced by later queries.
        /// </summary>
        private static List<s_compound_info_data> readData(SqliteDataReader reader) {
            var dataList = new List<s_compound_info_data>();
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

        /// <summary>
        /// Plain filtered query; an empty match gives an empty list.
        /// </summary>
        public static List<s_compound_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
            var dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Same filter with ordering from orderItem and orderOp.
        /// </summary>
        public static List<s_compound_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
            var dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Same filter limited by start and count.
        /// </summary>
        public static List<s_compound_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
            var dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Filter, ordering and start/count passed together.
        /// </summary>
        public static List<s_compound_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
            var dataList = readData(reader);
            return dataList;
        }
        
        /// <summary>
        /// Clears the map and then reads every row. A repeated id in the table would throw from Add
        /// after some rows were already added.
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
        /// Columns are fetched by name. typetext, listtext and queenid are integers, while icon,
        /// frontid and quantity are read as strings and stored unparsed.
        /// </summary>
        private static s_compound_info_data gen_item(SqliteDataReader dataReader) {
            int id_index = dataReader.GetOrdinal("id");
            int id = dataReader.GetInt32(id_index);
            int type_index = dataReader.GetOrdinal("type");
            int type = dataReader.GetInt32(type_index);
            int typetext_index = dataReader.GetOrdinal("typetext");
            int typetext = dataReader.GetInt32(typetext_index);
            int icon_index = dataReader.GetOrdinal("icon");
            string icon = dataReader.GetString(icon_index);
            int listtext_index = dataReader.GetOrdinal("listtext");
            int listtext = dataReader.GetInt32(listtext_index);
            int frontid_index = dataReader.GetOrdinal("frontid");
            string frontid = dataReader.GetString(frontid_index);
            int quantity_index = dataReader.GetOrdinal("quantity");
            string quantity = dataReader.GetString(quantity_index);
            int queenid_index = dataReader.GetOrdinal("queenid");
            int queenid = dataReader.GetInt32(queenid_index);

            return new s_compound_info_data(id, type, typetext, icon, listtext, frontid, quantity, queenid);
        }

        public static void UnLoadAllData() {
            dataMap.Clear();
        }

        /// <summary>
        /// Immutable snapshot of one row; readonly fields are set only by the constructor.
        /// </summary>
        public class s_compound_info_data {
            public readonly int id;
            public readonly int type;
            public readonly int typetext;
            public readonly string icon;
            public readonly int listtext;
            public readonly string frontid;
            public readonly string quantity;
            public readonly int queenid;

            public s_compound_info_data(int id, int type, int typetext, string icon, int listtext, string frontid, string quantity, int queenid) {
                this.id = id;
                this.type = type;
                this.typetext = typetext;
                this.icon = icon;
                this.listtext = listtext;
                this.frontid = frontid;
                this.quantity = quantity;
                this.queenid = queenid;
            }
        }
    }
}
