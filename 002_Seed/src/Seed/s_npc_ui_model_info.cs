/*
 * Reads rows of the s_npc_ui_model_info SQLite table through App.game.dataBaseMgr.staticDBA and
 * turns each row into an immutable record. Every row is built by gen_item, and every read path
 * stores records in the shared static dataMap keyed by id. GetDataById fills the map one row at a
 * time on demand, the GetDataByQuery overloads add any returned rows not yet cached, and
 * LoadAllData replaces its contents with the whole table. GetDataCount asks the database directly
 * and never looks at the map.
 */
namespace Seed{
    using System.Collections.Generic;
    using System;
    using System.Data;
    using Mono.Data.Sqlite;

    class s_npc_ui_model_info {
        private const string tableName = "s_npc_ui_model_info";
        /// <summary>
        /// One table row; the fields are readonly and set only by the constructor, so a cached
        /// record cannot change after gen_item builds it.
        /// </summary>
        public class s_npc_ui_model_info_data{
            public readonly int id;
            public readonly string model_name;
            public readonly float xianxue_UI;

            public s_npc_ui_model_info_data(int id, string model_name, float xianxue_UI){
                this.id = id;
                this.model_name = model_name;
                this.xianxue_UI = xianxue_UI;
            }
        }

        /// <summary>
        /// Cache shared by every method of this class, keyed by the row's id column; entries stay
        /// until UnLoadAllData or LoadAllData clears them.
        /// </summary>
        public static Dictionary<int, s_npc_ui_model_info_data> dataMap = new Dictionary<int, s_npc_ui_model_info_data>();

        /// <summary>
        /// Counts rows in the table itself, so the result can differ from dataMap.Count when only
        /// part of the table has been cached.
        /// </summary>
        public static int GetDataCount()
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return count;
        }

        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return count;
        }

        /// <summary>
        /// Caches a single row and reports whether one was found; id 42 becomes the filter column
        /// "id", operator "=" and value "42". The id must not already be in dataMap, since
        /// Dictionary.Add throws on an existing key, and GetDataById checks this before calling.
        /// </summary>
        static bool AddData(int idParm) {
            string queryKey = System.Convert.ToString(idParm);
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { queryKey });

            // With no matching row nothing is cached, so a later lookup of the same id queries the
            // database again.
            if(!sqReader.Read()) return false;

            s_npc_ui_model_info_data _s_npc_ui_model_info_data = gen_item(sqReader);

            dataMap.Add(_s_npc_ui_model_info_data.id, _s_npc_ui_model_info_data);
            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        /// <summary>
        /// Serves from dataMap when the id is cached, otherwise tries AddData; an unknown id is
        /// logged and yields null, so callers must check the result.
        /// </summary>
        public static s_npc_ui_model_info_data GetDataById(int id) {
            if (!dataMap.ContainsKey(id)){
                if(!AddData(id)){
                    Debuger.Log("this id cant be found: " + id);
                    return null;
                }
            }
            return dataMap[id];
        }

        /// <summary>
        /// Drains a query reader into a list and adds any ids not yet cached to dataMap. When an id
        /// is already cached the map keeps its old record while the list gets the newly built one,
        /// so list and map entries need not be the same instance.
        /// </summary>
        static List<s_npc_ui_model_info_data> readData(SqliteDataReader reader)
        {
            List<s_npc_ui_model_info_data> lstData = new List<s_npc_ui_model_info_data>();
            while (reader.Read())
            {
                s_npc_ui_model_info_data _s_npc_ui_model_info_data = gen_item(reader);

                if (!dataMap.ContainsKey(_s_npc_ui_model_info_data.id))
                {
                    dataMap.Add(_s_npc_ui_model_info_data.id, _s_npc_ui_model_info_data);
                }
                lstData.Add(_s_npc_ui_model_info_data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return lstData;
        }

        /// <summary>
        /// The filter arrays go unchanged to SelectWhere; matching rows are returned and new ids
        /// are cached through readData.
        /// </summary>
        public static List<s_npc_ui_model_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);
            List<s_npc_ui_model_info_data> lstData = readData(sqReader);
            return lstData;
        }

        public static List<s_npc_ui_model_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);
            List<s_npc_ui_model_info_data> lstData = readData(sqReader);
            return lstData;
        }

        public static List<s_npc_ui_model_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);
            List<s_npc_ui_model_info_data> lstData = readData(sqReader);
            return lstData;
        }

        public static List<s_npc_ui_model_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
            List<s_npc_ui_model_info_data> lstData = readData(sqReader);
            return lstData;
        }

        /// <summary>
        /// Clearing first keeps Add from meeting ids cached by earlier lookups, so Add can throw
        /// here only if the table itself holds a repeated id; existing records are replaced by new
        /// instances.
        /// </summary>
        public static void LoadAllData() {
            UnLoadAllData();

            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

            while (sqReader.Read()) {
                s_npc_ui_model_info_data _s_npc_ui_model_info_data = gen_item(sqReader);

                dataMap.Add(_s_npc_ui_model_info_data.id, _s_npc_ui_model_info_data);
            }
            App.game.dataBaseMgr.staticDBA.Close();

        }

        /// <summary>
        /// Columns are found by name, so the reader must include id, model_name and xianxue_UI,
        /// which the "*" selections in this class provide; xianxue_UI is read as a float.
        /// </summary>
        static s_npc_ui_model_info_data gen_item(SqliteDataReader dataReader) {
			int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			string model_name = dataReader.GetString(dataReader.GetOrdinal("model_name"));
			float xianxue_UI = dataReader.GetFloat(dataReader.GetOrdinal("xianxue_UI"));

            return new s_npc_ui_model_info_data(id,model_name,xianxue_UI);
        }

        /// <summary>
        /// Clears only the cache; lookups and queries afterwards refill it from the database.
        /// </summary>
        public static void UnLoadAllData() {
            dataMap.Clear();
        }
    }
}
