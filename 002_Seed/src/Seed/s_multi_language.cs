/*
 * Loads rows of the s_multi_language SQLite table, each pairing an id and a name with one string
 * per language column, and caches them as immutable records in the static dataMap keyed by id.
 * GetDataById is cache-first and falls back to AddData for a single row. The GetDataByQuery
 * overloads run filtered queries and cache any returned rows not already held, and LoadAllData
 * replaces the cache with the whole table. Every record comes from gen_item, which reads columns
 * by name.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    class s_multi_language
    {
        private const string tableName = "s_multi_language";

        /// <summary>
        /// name and the four language columns English, Simplified, Traditional and Korean are
        /// strings. All fields are readonly once the constructor has run.
        /// </summary>
        public class s_multi_language_data
        { 
            public readonly int id;
            public readonly string name;
            public readonly string English;
            public readonly string Simplified;
            public readonly string Traditional;
            public readonly string Korean;

            public s_multi_language_data(int id,string name,string English,string Simplified,string Traditional,string Korean)
            { 
                this.id=id;
                this.name=name;
                this.English=English;
                this.Simplified=Simplified;
                this.Traditional=Traditional;
                this.Korean=Korean;
            }
        }

        /// <summary>
        /// Static cache from id to record, filled by every reading method here and cleared only
        /// through UnLoadAllData.
        /// </summary>
        public static Dictionary<int, s_multi_language_data> dataMap = new Dictionary<int, s_multi_language_data>();


        /// <summary>
        /// Counts rows in the database table; it does not look at dataMap.
        /// </summary>
        public static int GetDataCount()
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);

            return count;
        }

        /// <summary>
        /// Counts rows matching conditions built from three parallel arrays, with index i of col,
        /// op and value forming one test.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);

            return count;
        }

        /// <summary>
        /// Loads the row with this id into the cache and returns true, or returns false when none
        /// exists. The id goes to SelectWhere as text, e.g. 1001 becomes "1001". Only the first row
        /// read is kept.
        /// </summary>
        private static bool AddData(int idParm)
        {
            string id = System.Convert.ToString(idParm);
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { id });
            if (reader.Read())
            {
                s_multi_language_data tmp = gen_item(reader);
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
        /// A cached record is returned as is. On a miss, AddData runs once; if the row is absent,
        /// the id is logged and null returned, so callers must check before reading a language
        /// field. Absent ids are queried again on every call.
        /// </summary>
        public static s_multi_language_data GetDataById(int id)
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
        /// Copies each row into a list in reader order and adds ids not yet cached to dataMap. An
        /// id already cached keeps its older record in the map while the list gets the newly built
        /// one.
        /// </summary>
        private static List<s_multi_language_data> readData(SqliteDataReader reader)
        {
            List<s_multi_language_data> tmpList = new List<s_multi_language_data>();

            while (reader.Read())
            {
                s_multi_language_data tmp = gen_item(reader);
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
        /// Runs the filtered query and returns its rows, caching them through readData. With no
        /// match, the result is an empty list.
        /// </summary>
        public static List<s_multi_language_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);

            List<s_multi_language_data> tmpList = readData(reader);

            return tmpList;
        }


        /// <summary>
        /// The filter plus orderItem and orderOp, all handed to SelectWhere unchanged.
        /// </summary>
        public static List<s_multi_language_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);

            List<s_multi_language_data> tmpList = readData(reader);

            return tmpList;
        }


        /// <summary>
        /// start and count are forwarded to SelectWhere with the filter; caching still goes through
        /// readData.
        /// </summary>
        public static List<s_multi_language_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);

            List<s_multi_language_data> tmpList = readData(reader);

            return tmpList;
        }

        public static List<s_multi_language_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);

            List<s_multi_language_data> tmpList = readData(reader);

            return tmpList;
        } 

        /// <summary>
        /// Clears the cache before adding because Dictionary.Add throws when a key already exists.
        /// A record fetched earlier by GetDataById or a query would otherwise make the full load
        /// throw, and so would a duplicate id in the table.
        /// </summary>
        public static void LoadAllData()
        {
            UnLoadAllData();
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            
            while (reader.Read())
            {
                s_multi_language_data tmp = gen_item(reader);
                dataMap.Add(tmp.id, tmp);
            }

            App.game.dataBaseMgr.staticDBA.Close();
        }

        /// <summary>
        /// Reads id as an integer and the other five columns as strings, each located by name with
        /// GetOrdinal, so the column order in the table does not matter.
        /// </summary>
        private static s_multi_language_data gen_item(SqliteDataReader dataReader)
        {
            int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            string name = dataReader.GetString(dataReader.GetOrdinal("name"));
            string English = dataReader.GetString(dataReader.GetOrdinal("English"));
            string Simplified = dataReader.GetString(dataReader.GetOrdinal("Simplified"));
            string Traditional = dataReader.GetString(dataReader.GetOrdinal("Traditional"));
            string Korean = dataReader.GetString(dataReader.GetOrdinal("Korean"));
            return new s_multi_language_data(id ,name ,English ,Simplified ,Traditional ,Korean);
        }

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }
    }
}
