/*
 * Caches rows of the s_skill_rune_info SQLite table as immutable records in a static dictionary
 * keyed by id. GetDataById checks the dictionary first and falls back to AddData, which selects
 * the single matching row. The GetDataByQuery overloads forward filter arrays to the shared static
 * database accessor and hand the reader to readData, which caches any rows not yet present. All
 * rows become records through gen_item. LoadAllData empties the cache before reading the whole
 * table, and UnLoadAllData clears only the dictionary, so later lookups go back to the database.
 */
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;

namespace Seed
{
    class s_skill_rune_info
    {
        /// <summary>
        /// One immutable record per table row; gen_item sets all six fields once from the matching
        /// columns.
        /// </summary>
        public class s_skill_rune_info_data
        {
            public readonly int id;
            public readonly int skillId;
            public readonly int runeId;
            public readonly int costItemId;
            public readonly int costNum;
            public readonly int odds;
            public s_skill_rune_info_data(int id, int skillId, int runeId, int costItemId, int costNum, int odds)
            {
                this.id = id;
                this.skillId = skillId;
                this.runeId = runeId;
                this.costItemId = costItemId;
                this.costNum = costNum;
                this.odds = odds;
            }
        }

        static string tableName = "s_skill_rune_info";
        /// <summary>
        /// Shared cache for all callers. It grows only through AddData, readData and LoadAllData,
        /// and shrinks only through UnLoadAllData.
        /// </summary>
        public static Dictionary<int, s_skill_rune_info_data> dataMap = new Dictionary<int, s_skill_rune_info_data>();

        /// <summary>
        /// Counts rows in the database table, not entries in dataMap, so the result does not depend
        /// on what has been cached.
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
        /// Loads one row by id into dataMap and reports whether it was found. GetDataById calls it
        /// only when the id is absent, so the Add below never meets an existing key.
        /// </summary>
        private static bool AddData(int idParm)
        {
            // Filter values are passed as strings, so for example 12 becomes "12" in the condition
            // id = 12.
            string id = System.Convert.ToString(idParm);
            SqliteDataReader readerA = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { id });
            if (!readerA.Read()) { return false; }

            s_skill_rune_info_data item = gen_item(readerA);
            dataMap.Add(item.id, item);

            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        /// <summary>
        /// Returns the cached record, reading it from the database on first use. For example, a
        /// first call with 7 finds no key, so AddData reads row 7 and caches it; a second call with
        /// 7 is served from dataMap with no query.
        /// </summary>
        public static s_skill_rune_info_data GetDataById(int id)
        {
            if (!dataMap.ContainsKey(id))
            {
                bool success = AddData(id);
                // If the id is not in the table, this logs a line and returns null. Nothing is
                // cached, so the next call with that id queries the database again.
                if (!success)
                {
                    Debuger.Log("this id cant be found: " + id);
                    return null;
                }
            }
            return dataMap[id];
        }

        /// <summary>
        /// Drains the reader into a list. A record is cached only if its id is not already in
        /// dataMap; for an id already cached, the old entry stays while the list receives the newly
        /// read record.
        /// </summary>
        private static List<s_skill_rune_info_data> readData(SqliteDataReader reader)
        {
            List<s_skill_rune_info_data> list = new List<s_skill_rune_info_data>();
            while (reader.Read())
            {
                s_skill_rune_info_data item = gen_item(reader);
                if (!dataMap.ContainsKey(item.id))
                {
                    dataMap.Add(item.id, item);
                }
                list.Add(item);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return list;
        }

        public static List<s_skill_rune_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
             new string[] { "*" }, col, op, value);
            List<s_skill_rune_info_data> dataList = readData(reader);
            return dataList;
        }

        public static List<s_skill_rune_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
             new string[] { "*" }, col, op, value, orderItem, orderOp);
            List<s_skill_rune_info_data> dataList = readData(reader);
            return dataList;
        }

        public static List<s_skill_rune_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
             new string[] { "*" }, col, op, value, start, count);
            List<s_skill_rune_info_data> dataList = readData(reader);
            return dataList;
        }

        public static List<s_skill_rune_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
             new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
            List<s_skill_rune_info_data> dataList = readData(reader);
            return dataList;
        }

        public static void LoadAllData()
        {
            // Clearing first matters because Dictionary.Add throws on an existing key, so records
            // cached earlier would make the reload fail.
            UnLoadAllData();
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read())
            {
                s_skill_rune_info_data item = gen_item(reader);
                dataMap.Add(item.id, item);
            }
            App.game.dataBaseMgr.staticDBA.Close();
        }

        /// <summary>
        /// Looks up each column by name with GetOrdinal, so the column order in the table does not
        /// matter, but every named column must exist.
        /// </summary>
        static s_skill_rune_info_data gen_item(SqliteDataReader dataReader)
        {
              int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
              int skillId = dataReader.GetInt32(dataReader.GetOrdinal("skillId"));
              int runeId = dataReader.GetInt32(dataReader.GetOrdinal("runeId"));
              int costItemId = dataReader.GetInt32(dataReader.GetOrdinal("costItemId"));
              int costNum = dataReader.GetInt32(dataReader.GetOrdinal("costNum"));
              int odds = dataReader.GetInt32(dataReader.GetOrdinal("odds"));
            s_skill_rune_info_data item = new s_skill_rune_info_data(id, skillId, runeId, costItemId, costNum, odds);
            return item;
        }

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }
    }
}
