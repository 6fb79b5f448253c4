/*
 * Keeps an id-keyed static cache of s_skill_upgrade_info table rows, each held as a record of
 * seven integers. A single lookup goes through GetDataById, which queries one row with AddData on
 * a cache miss. A filtered lookup goes through a GetDataByQuery overload, whose reader readData
 * turns into a list while caching new ids. Records are built only in gen_item, and the reading
 * paths finish by calling Close on the shared static accessor. LoadAllData rebuilds the cache from
 * the full table after clearing it with UnLoadAllData.
 */
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;

namespace Seed
{
    class s_skill_upgrade_info
    {
        /// <summary>
        /// Read-only row record. Its fields are readonly and are assigned only in this constructor,
        /// so cached instances can be shared between callers.
        /// </summary>
        public class s_skill_upgrade_info_data
        {
            public readonly int id;
            public readonly int type;
            public readonly int level;
            public readonly int requiredLevel;
            public readonly int costGold;
            public readonly int costEssence;
            public readonly int combatEffectiveness;
            public s_skill_upgrade_info_data(int id, int type, int level, int requiredLevel, int costGold, int costEssence, int combatEffectiveness)
            {
                this.id = id;
                this.type = type;
                this.level = level;
                this.requiredLevel = requiredLevel;
                this.costGold = costGold;
                this.costEssence = costEssence;
                this.combatEffectiveness = combatEffectiveness;
            }
        }

        /// <summary>
        /// Table name used by every query and count in this class.
        /// </summary>
        static string tableName = "s_skill_upgrade_info";
        public static Dictionary<int, s_skill_upgrade_info_data> dataMap = new Dictionary<int, s_skill_upgrade_info_data>();

        public static int GetDataCount()
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return count;
        }

        /// <summary>
        /// Counts matching rows with the same parallel col, op and value arrays the queries take:
        /// one condition per index, as in AddData's single condition id = value.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return count;
        }

        private static bool AddData(int idParm)
        {
            string id = System.Convert.ToString(idParm);
            // Builds the condition id = idParm as three one-element arrays and selects all
            // columns.
            SqliteDataReader readerA = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { id });
            // With no matching row, returns false and leaves the cache unchanged.
            if (!readerA.Read()) { return false; }

            s_skill_upgrade_info_data item = gen_item(readerA);
            dataMap.Add(item.id, item);

            // Releases the shared accessor only after gen_item has finished with the reader.
            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        /// <summary>
        /// Cache-first lookup. When the id is neither cached nor in the table, the caller receives
        /// null rather than an exception.
        /// </summary>
        public static s_skill_upgrade_info_data GetDataById(int id)
        {
            if (!dataMap.ContainsKey(id))
            {
                bool success = AddData(id);
                if (!success)
                {
                    Debuger.Log("this id cant be found: " + id);
                    return null;
                }
            }
            // Reached only when the key is present, either from before or just added by AddData.
            return dataMap[id];
        }

        /// <summary>
        /// Shared by all four GetDataByQuery overloads, so every record a query returns is also
        /// available to GetDataById afterwards. The first cached instance for an id is kept.
        /// </summary>
        private static List<s_skill_upgrade_info_data> readData(SqliteDataReader reader)
        {
            List<s_skill_upgrade_info_data> list = new List<s_skill_upgrade_info_data>();
            while (reader.Read())
            {
                s_skill_upgrade_info_data item = gen_item(reader);
                if (!dataMap.ContainsKey(item.id))
                {
                    dataMap.Add(item.id, item);
                }
                list.Add(item);
            }
            // Runs even when the query returns no rows; the list is then empty.
            App.game.dataBaseMgr.staticDBA.Close();
            return list;
        }

        public static List<s_skill_upgrade_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
             new string[] { "*" }, col, op, value);
            List<s_skill_upgrade_info_data> dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Forwards orderItem and orderOp unchanged to SelectWhere; the rows still pass through
        /// readData.
        /// </summary>
        public static List<s_skill_upgrade_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
             new string[] { "*" }, col, op, value, orderItem, orderOp);
            List<s_skill_upgrade_info_data> dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Forwards start and count unchanged to SelectWhere, together with the filter arrays.
        /// </summary>
        public static List<s_skill_upgrade_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
             new string[] { "*" }, col, op, value, start, count);
            List<s_skill_upgrade_info_data> dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Passes both the ordering arrays and start/count in a single SelectWhere call.
        /// </summary>
        public static List<s_skill_upgrade_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName,
             new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
            List<s_skill_upgrade_info_data> dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Clears the cache, then adds every row of the full table.
        /// </summary>
        public static void LoadAllData()
        {
            UnLoadAllData();
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read())
            {
                s_skill_upgrade_info_data item = gen_item(reader);
                // Uses Add directly rather than checking first, so a repeated id within the table
                // would throw here.
                dataMap.Add(item.id, item);
            }
            App.game.dataBaseMgr.staticDBA.Close();
        }

        /// <summary>
        /// Reads the current reader row as seven integer columns, each located by name.
        /// </summary>
        static s_skill_upgrade_info_data gen_item(SqliteDataReader dataReader)
        {
              int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
              int type = dataReader.GetInt32(dataReader.GetOrdinal("type"));
              int level = dataReader.GetInt32(dataReader.GetOrdinal("level"));
              int requiredLevel = dataReader.GetInt32(dataReader.GetOrdinal("requiredLevel"));
              int costGold = dataReader.GetInt32(dataReader.GetOrdinal("costGold"));
              int costEssence = dataReader.GetInt32(dataReader.GetOrdinal("costEssence"));
              int combatEffectiveness = dataReader.GetInt32(dataReader.GetOrdinal("combatEffectiveness"));
            s_skill_upgrade_info_data item = new s_skill_upgrade_info_data(id, type, level, requiredLevel, costGold, costEssence, combatEffectiveness);
            return item;
        }

        /// <summary>
        /// Frees only the cached records; the table is untouched and entries come back lazily.
        /// </summary>
        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }
    }
}
