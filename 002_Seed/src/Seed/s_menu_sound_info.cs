/*
 * Reads rows of the s_menu_sound_info SQLite table, each an id with two strings, handle and sound,
 * and caches them as immutable records in the static dataMap keyed by id. GetDataById serves from
 * the cache or fetches a single row with AddData. The GetDataByQuery overloads return all matching
 * rows and cache any with new ids. LoadAllData wipes the cache and loads the full table. gen_item
 * is the one place that maps reader columns to record fields.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    class s_menu_sound_info
    {
        private const string tableName = "s_menu_sound_info";

        /// <summary>
        /// handle and sound are strings and every field is readonly, fixed when the record is
        /// built.
        /// </summary>
        public class s_menu_sound_info_data
        { 
            public readonly int id;
            public readonly string handle;
            public readonly string sound;

            public s_menu_sound_info_data(int id,string handle,string sound)
            { 
                this.id=id;
                this.handle=handle;
                this.sound=sound;
            }
        }

        /// <summary>
        /// Static id-keyed cache shared by all the reading methods here; only UnLoadAllData,
        /// directly or through LoadAllData, clears it.
        /// </summary>
        public static Dictionary<int, s_menu_sound_info_data> dataMap = new Dictionary<int, s_menu_sound_info_data>();


        /// <summary>
        /// Returns the database's row count for the table, regardless of the cache's contents.
        /// </summary>
        public static int GetDataCount()
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);

            return count;
        }

        /// <summary>
        /// Counts only rows meeting the conditions, given as parallel arrays where col[i], op[i]
        /// and value[i] form one test.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);

            return count;
        }

        /// <summary>
        /// Queries for one row by id and caches it, returning false if none exists. The id is sent
        /// as text, e.g. 3 as "3", matching SelectWhere's string values. Only the first row read is
        /// used.
        /// </summary>
        private static bool AddData(int idParm)
        {
            string id = System.Convert.ToString(idParm);
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { id });
            if (reader.Read())
            {
                s_menu_sound_info_data tmp = gen_item(reader);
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
        /// A cached record is returned directly. Otherwise AddData is tried, and if the id has no
        /// row, the id is logged and null returned. Since misses are not cached, each repeated miss
        /// goes back to the database.
        /// </summary>
        public static s_menu_sound_info_data GetDataById(int id)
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
        /// Reads every row into a list in the order returned, caching only ids not already in
        /// dataMap. For an id already cached, the list gets a new record while the map keeps the
        /// old one.
        /// </summary>
        private static List<s_menu_sound_info_data> readData(SqliteDataReader reader)
        {
            List<s_menu_sound_info_data> tmpList = new List<s_menu_sound_info_data>();

            while (reader.Read())
            {
                s_menu_sound_info_data tmp = gen_item(reader);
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
        /// Filtered query with readData caching the results; no matches means an empty list.
        /// </summary>
        public static List<s_menu_sound_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);

            List<s_menu_sound_info_data> tmpList = readData(reader);

            return tmpList;
        }


        /// <summary>
        /// orderItem and orderOp are simply passed through to SelectWhere along with the filter.
        /// </summary>
        public static List<s_menu_sound_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);

            List<s_menu_sound_info_data> tmpList = readData(reader);

            return tmpList;
        }


        /// <summary>
        /// start and count are passed through to SelectWhere; returned rows are cached by readData.
        /// </summary>
        public static List<s_menu_sound_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);

            List<s_menu_sound_info_data> tmpList = readData(reader);

            return tmpList;
        }

        public static List<s_menu_sound_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);

            List<s_menu_sound_info_data> tmpList = readData(reader);

            return tmpList;
        } 

        /// <summary>
        /// The cache is emptied before the loop because Dictionary.Add throws on an existing key.
        /// Any record loaded earlier through GetDataById or a query would otherwise break the
        /// reload, as would a repeated id within the table.
        /// </summary>
        public static void LoadAllData()
        {
            UnLoadAllData();
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            
            while (reader.Read())
            {
                s_menu_sound_info_data tmp = gen_item(reader);
                dataMap.Add(tmp.id, tmp);
            }

            App.game.dataBaseMgr.staticDBA.Close();
        }

        /// <summary>
        /// Reads id as a 32-bit integer and handle and sound as text, each found by column name so
        /// the column order does not matter.
        /// </summary>
        private static s_menu_sound_info_data gen_item(SqliteDataReader dataReader)
        {
            int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            string handle = dataReader.GetString(dataReader.GetOrdinal("handle"));
            string sound = dataReader.GetString(dataReader.GetOrdinal("sound"));
            return new s_menu_sound_info_data(id ,handle ,sound);
        }

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }
    }
}
