/*
 * Turns rows of the s_menu_info SQLite table into immutable s_menu_info_data records and keeps
 * them in the static dataMap cache keyed by id. A single record is loaded on demand by GetDataById
 * through AddData. Filtered reads go through the GetDataByQuery overloads, which share readData
 * and cache any rows not yet present. LoadAllData empties the cache and reloads the whole table.
 * All paths rely on gen_item to map columns by name, and GetDataCount reports database row counts
 * without consulting the cache.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    class s_menu_info
    {
        private const string tableName = "s_menu_info";

        /// <summary>
        /// One row of the menu table. name, area, hint, isAlwayShow, animation, hint_type and
        /// battle_display hold integers, while function, special_name, icon and dark_icon hold
        /// strings. Every field is readonly after construction.
        /// </summary>
        public class s_menu_info_data
        { 
            public readonly int id;
            public readonly int name;
            public readonly int area;
            public readonly string function;
            public readonly string special_name;
            public readonly string icon;
            public readonly string dark_icon;
            public readonly int hint;
            public readonly int isAlwayShow;
            public readonly int animation;
            public readonly int hint_type;
            public readonly int battle_display;

            public s_menu_info_data(int id,int name,int area,string function,string special_name,string icon,string dark_icon,int hint,int isAlwayShow,int animation,int hint_type,int battle_display)
            { 
                this.id=id;
                this.name=name;
                this.area=area;
                this.function=function;
                this.special_name=special_name;
                this.icon=icon;
                this.dark_icon=dark_icon;
                this.hint=hint;
                this.isAlwayShow=isAlwayShow;
                this.animation=animation;
                this.hint_type=hint_type;
                this.battle_display=battle_display;
            }
        }

        /// <summary>
        /// Static cache keyed by the id column and shared by every reader in this class. Entries
        /// are only removed by UnLoadAllData, which LoadAllData also calls.
        /// </summary>
        public static Dictionary<int, s_menu_info_data> dataMap = new Dictionary<int, s_menu_info_data>();


        /// <summary>
        /// Counts table rows in the database; a partly filled dataMap does not affect the result.
        /// </summary>
        public static int GetDataCount()
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);

            return count;
        }

        /// <summary>
        /// Counts rows that satisfy the conditions given as three parallel arrays. Entry i of col,
        /// op and value make one test, the way AddData passes "id", "=" and the id's text.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);

            return count;
        }

        /// <summary>
        /// Selects the row with the given id and caches it, returning true only when a row came
        /// back. idParm is turned into decimal text, e.g. 15 into "15", because SelectWhere
        /// compares against strings. Extra matches beyond the first are ignored.
        /// </summary>
        private static bool AddData(int idParm)
        {
            string id = System.Convert.ToString(idParm);
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { id });
            if (reader.Read())
            {
                s_menu_info_data tmp = gen_item(reader);
                // Keyed by the row's own id, which equals idParm because of the query's id
                // condition.
                dataMap.Add(tmp.id, tmp);

                App.game.dataBaseMgr.staticDBA.Close();

                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Returns the cached record if present. Otherwise it asks AddData to load it; when the id
        /// has no row, the id is logged and null is returned, so callers must handle null. Failed
        /// ids are not cached, so each repeat triggers another query.
        /// </summary>
        public static s_menu_info_data GetDataById(int id)
        {
            if (!dataMap.ContainsKey(id))
            {
                if (!AddData(id))
                {
                    Debuger.Log("this id cant be found: " + id);
                    return null;
                }
            }
            return dataMap[id];
        }

        /// <summary>
        /// Builds a list of every row the reader yields, in that order. Ids not yet in dataMap are
        /// cached; ids already there keep the older record, so the list may hold a different object
        /// than dataMap for the same id.
        /// </summary>
        private static List<s_menu_info_data> readData(SqliteDataReader reader)
        {
            List<s_menu_info_data> tmpList = new List<s_menu_info_data>();

            while (reader.Read())
            {
                s_menu_info_data tmp = gen_item(reader);
                if (!dataMap.ContainsKey(tmp.id))
                {
                    dataMap.Add(tmp.id, tmp);
                }
                tmpList.Add(tmp);
            }

            App.game.dataBaseMgr.staticDBA.Close();

            return tmpList;
        }
        /// <summary>
        /// Filtered query; the rows come back as a list and are cached through readData. With no
        /// matches, the list is empty rather than null.
        /// </summary>
        public static List<s_menu_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);

            List<s_menu_info_data> tmpList = readData(reader);

            return tmpList;
        }


        /// <summary>
        /// Same as the filtered query, but orderItem and orderOp are also passed on to SelectWhere.
        /// </summary>
        public static List<s_menu_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);

            List<s_menu_info_data> tmpList = readData(reader);

            return tmpList;
        }


        /// <summary>
        /// Forwards start and count to SelectWhere unchanged; caching still happens in readData.
        /// </summary>
        public static List<s_menu_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);

            List<s_menu_info_data> tmpList = readData(reader);

            return tmpList;
        }

        /// <summary>
        /// Combines the conditions, the order arguments, and start and count in one SelectWhere
        /// call, then caches through readData.
        /// </summary>
        public static List<s_menu_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);

            List<s_menu_info_data> tmpList = readData(reader);

            return tmpList;
        } 

        /// <summary>
        /// Calls UnLoadAllData first because the loop adds with Dictionary.Add, which throws for a
        /// key already in the map. Records cached earlier by lookups or queries would otherwise
        /// make the reload throw partway. The same holds if the table repeats an id.
        /// </summary>
        public static void LoadAllData()
        {
            UnLoadAllData();
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            
            while (reader.Read())
            {
                s_menu_info_data tmp = gen_item(reader);
                dataMap.Add(tmp.id, tmp);
            }

            App.game.dataBaseMgr.staticDBA.Close();
        }

        /// <summary>
        /// Maps the current row to a record by looking up each of the twelve columns by name, so
        /// column order in the table is irrelevant. The four text columns use GetString and the
        /// rest use GetInt32.
        /// </summary>
        private static s_menu_info_data gen_item(SqliteDataReader dataReader)
        {
            int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int name = dataReader.GetInt32(dataReader.GetOrdinal("name"));
            int area = dataReader.GetInt32(dataReader.GetOrdinal("area"));
            string function = dataReader.GetString(dataReader.GetOrdinal("function"));
            string special_name = dataReader.GetString(dataReader.GetOrdinal("special_name"));
            string icon = dataReader.GetString(dataReader.GetOrdinal("icon"));
            string dark_icon = dataReader.GetString(dataReader.GetOrdinal("dark_icon"));
            int hint = dataReader.GetInt32(dataReader.GetOrdinal("hint"));
            int isAlwayShow = dataReader.GetInt32(dataReader.GetOrdinal("isAlwayShow"));
            int animation = dataReader.GetInt32(dataReader.GetOrdinal("animation"));
            int hint_type = dataReader.GetInt32(dataReader.GetOrdinal("hint_type"));
            int battle_display = dataReader.GetInt32(dataReader.GetOrdinal("battle_display"));
            return new s_menu_info_data(id ,name ,area ,function ,special_name ,icon ,dark_icon ,hint ,isAlwayShow ,animation ,hint_type ,battle_display);
        }

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }
    }
}
