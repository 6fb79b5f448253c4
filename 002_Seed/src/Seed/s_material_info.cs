/*
 * Loads rows of the s_material_info SQLite table, each holding id, itemId and num, into immutable
 * records cached in the static dataMap by id. GetDataById checks the cache and, on a miss, fetches
 * one row through AddData. The GetDataByQuery overloads return every matching row and cache the
 * ones not seen before, and LoadAllData rebuilds the cache from the full table. gen_item is the
 * single place where a reader row becomes a record.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    class s_material_info
    {
        private const string tableName = "s_material_info";

        /// <summary>
        /// Readonly fields assigned once in the constructor, so shared cached records cannot be
        /// altered through them.
        /// </summary>
        public class s_material_info_data
        { 
            public readonly int id;
            public readonly int itemId;
            public readonly int num;

            public s_material_info_data(int id,int itemId,int num)
            { 
                this.id=id;
                this.itemId=itemId;
                this.num=num;
            }
        }

        /// <summary>
        /// Static id-to-record cache used by every reading method here. Only LoadAllData and
        /// UnLoadAllData ever remove entries.
        /// </summary>
        public static Dictionary<int, s_material_info_data> dataMap = new Dictionary<int, s_material_info_data>();


        /// <summary>
        /// Queries the table's row count, independent of how much of it is cached.
        /// </summary>
        public static int GetDataCount()
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);

            return count;
        }

        /// <summary>
        /// Counts rows matching the parallel condition arrays, where col[i], op[i] and value[i]
        /// form one condition.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);

            return count;
        }

        /// <summary>
        /// Looks up one row by id and caches it. The int is converted to text, e.g. 7 to "7", since
        /// SelectWhere's values are strings. Returns false when no row matches, leaving dataMap
        /// unchanged.
        /// </summary>
        private static bool AddData(int idParm)
        {
            string id = System.Convert.ToString(idParm);
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { id });
            if (reader.Read())
            {
                s_material_info_data tmp = gen_item(reader);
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
        /// Returns the cached record when present. Otherwise it tries AddData; when that finds
        /// nothing, it logs the id and returns null. A missing id is looked up in the database
        /// again on every call.
        /// </summary>
        public static s_material_info_data GetDataById(int id)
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
        /// Collects all rows into a list in reader order while adding unseen ids to dataMap. An
        /// already cached id keeps its old record in the map, even though the list holds the newly
        /// built one.
        /// </summary>
        private static List<s_material_info_data> readData(SqliteDataReader reader)
        {
            List<s_material_info_data> tmpList = new List<s_material_info_data>();

            while (reader.Read())
            {
                s_material_info_data tmp = gen_item(reader);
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
        /// Filtered query whose results are cached as a side effect of readData; an empty match
        /// yields an empty list.
        /// </summary>
        public static List<s_material_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);

            List<s_material_info_data> tmpList = readData(reader);

            return tmpList;
        }


        /// <summary>
        /// Adds the orderItem and orderOp arguments, passed through to SelectWhere unchanged.
        /// </summary>
        public static List<s_material_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);

            List<s_material_info_data> tmpList = readData(reader);

            return tmpList;
        }


        /// <summary>
        /// start and count are forwarded to SelectWhere; every row returned is still cached by
        /// readData.
        /// </summary>
        public static List<s_material_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);

            List<s_material_info_data> tmpList = readData(reader);

            return tmpList;
        }

        public static List<s_material_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);

            List<s_material_info_data> tmpList = readData(reader);

            return tmpList;
        } 

        /// <summary>
        /// Clears the cache before reading because Dictionary.Add throws on an existing key. Any
        /// record fetched earlier by GetDataById or a query would otherwise make the full load
        /// throw. Table ids must be unique for the same reason.
        /// </summary>
        public static void LoadAllData()
        {
            UnLoadAllData();
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            
            while (reader.Read())
            {
                s_material_info_data tmp = gen_item(reader);
                dataMap.Add(tmp.id, tmp);
            }

            App.game.dataBaseMgr.staticDBA.Close();
        }

        /// <summary>
        /// Reads id, itemId and num by column name, all as 32-bit integers, so the table's column
        /// order is irrelevant.
        /// </summary>
        private static s_material_info_data gen_item(SqliteDataReader dataReader)
        {
            int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int itemId = dataReader.GetInt32(dataReader.GetOrdinal("itemId"));
            int num = dataReader.GetInt32(dataReader.GetOrdinal("num"));
            return new s_material_info_data(id ,itemId ,num);
        }

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }
    }
}
