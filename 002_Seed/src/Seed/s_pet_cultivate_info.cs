/*
 * Reads rows of the s_pet_cultivate_info SQLite table into immutable s_pet_cultivate_info_data
 * objects and caches them in a static dictionary keyed by id. Four columns are read as integers
 * and three as raw strings that are kept as they are, with no parsing here. GetDataById fills the
 * cache on a miss, GetDataByQuery returns filtered rows and caches new ids, and LoadAllData swaps
 * the cache for the full table. All paths convert rows with gen_item before calling Close on the
 * shared staticDBA, and the GetDataCount overloads only query the database.
 */
namespace Seed
{
    using System;
    using System.Collections.Generic;
    using Mono.Data.Sqlite;

    internal class s_pet_cultivate_info
    {
        /// <summary>
        /// Fields are readonly and set only by the constructor; the three string fields hold
        /// whatever text the table has, so any meaning inside them is left to the code that reads
        /// them.
        /// </summary>
        public class s_pet_cultivate_info_data
        {
            public readonly int id;
            public readonly int needStepNum;
            public readonly int costGold;
            public readonly int costRedDiamond;
            public readonly string cultivateUpLimit;
            public readonly string interregional;
            public readonly string randinterval;

            public s_pet_cultivate_info_data(int id, int needStepNum, int costGold, int costRedDiamond, string cultivateUpLimit, string interregional, string randinterval)
            {
                this.id = id;
                this.needStepNum = needStepNum;
                this.costGold = costGold;
                this.costRedDiamond = costRedDiamond;
                this.cultivateUpLimit = cultivateUpLimit;
                this.interregional = interregional;
                this.randinterval = randinterval;
            }
        }

        public s_pet_cultivate_info()
        {
        }
        
        /// <summary>
        /// Only LoadAllData reads this constant; the other methods spell the same table name as a
        /// literal, so a table rename has to change each of those strings too.
        /// </summary>
        private const string tableName = "s_pet_cultivate_info";
        /// <summary>
        /// Shared, process-wide cache keyed by the id column; GetDataById returns the very instance
        /// stored here, so callers of the same id share one object.
        /// </summary>
        public static Dictionary<int, s_pet_cultivate_info_data> dataMap = new Dictionary<int, s_pet_cultivate_info_data>();


        public static int GetDataCount()
        {
            int num= App.game.dataBaseMgr.staticDBA.GetRowCount("s_pet_cultivate_info");
            return num;
        }

        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int num= App.game.dataBaseMgr.staticDBA.GetRowCount("s_pet_cultivate_info", col, op, value);
            return num;
        }

        /// <summary>
        /// Private helper used only by GetDataById after a cache miss; it returns true only when a
        /// row was found and added to dataMap.
        /// </summary>
        private static bool AddData(int idParm)
        {
            string id = Convert.ToString(idParm);

            SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere("s_pet_cultivate_info", new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{id});
            if (!dataReader.Read())
            {
                return false;
            }

            s_pet_cultivate_info_data data=gen_item(dataReader);
            // GetDataById only calls this after ContainsKey said the id was absent, so this Add
            // does not meet an existing key for that id.
            dataMap.Add(data.id,data);

            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        public static s_pet_cultivate_info_data GetDataById(int id)
        {
            // Example: GetDataById(12) with an empty map calls AddData(12); if the table has row
            // 12 it is cached and returned, and a second call returns the same object from the
            // map. If row 12 is missing, the log line ends with 12, null comes back, and the map
            // stays unchanged.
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
        /// Shared by all four GetDataByQuery overloads: it drains the reader, caches rows whose ids
        /// are new, and returns every row read in reader order.
        /// </summary>
        private static List<s_pet_cultivate_info_data> readData(SqliteDataReader reader)
        {
            List<s_pet_cultivate_info_data> ret_list=new List<s_pet_cultivate_info_data>();
            while (reader.Read())
            {
                s_pet_cultivate_info_data data=gen_item(reader);
                // The check keeps Add from throwing when a query returns an id that is already
                // cached; the cached object is left as it was.
                if (!dataMap.ContainsKey(data.id))
                {
                    dataMap.Add(data.id,data);
                }
                ret_list.Add(data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return ret_list;
        }

        /// <summary>
        /// Runs a filtered select over all columns; col, op and value line up by index as in
        /// AddData, and the resulting rows pass through readData for caching.
        /// </summary>
        public static List<s_pet_cultivate_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader dataReader=App.game.dataBaseMgr.staticDBA.SelectWhere("s_pet_cultivate_info", new string[]{"*"}, col, op, value);
            List<s_pet_cultivate_info_data> ret_list=readData(dataReader);

            return ret_list;
        }
        /// <summary>
        /// Adds orderItem and orderOp to the select; readData keeps the reader's row order in the
        /// returned list.
        /// </summary>
        public static List<s_pet_cultivate_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader dataReader=App.game.dataBaseMgr.staticDBA.SelectWhere("s_pet_cultivate_info", new string[]{"*"}, col, op, value, orderItem, orderOp);
            List<s_pet_cultivate_info_data> ret_list=readData(dataReader);
  
            return ret_list;
        }

        public static List<s_pet_cultivate_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader dataReader=App.game.dataBaseMgr.staticDBA.SelectWhere("s_pet_cultivate_info", new string[]{"*"}, col, op, value, start, count);
            List<s_pet_cultivate_info_data> ret_list=readData(dataReader);

            return ret_list;
        }

        /// <summary>
        /// Combines the filter, the ordering arrays and start/count in one select; the result is
        /// built and cached just as in the other overloads.
        /// </summary>
        public static List<s_pet_cultivate_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader dataReader=App.game.dataBaseMgr.staticDBA.SelectWhere("s_pet_cultivate_info", new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
            List<s_pet_cultivate_info_data> ret_list=readData(dataReader);
  
            return ret_list;
        }

        public static void LoadAllData()
        {
            // The map is emptied before reading so every entry afterwards comes from this full
            // read; a table with two rows sharing an id would make Add throw partway through.
            UnLoadAllData();
            SqliteDataReader dataReader=App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (dataReader.Read())
            {
                s_pet_cultivate_info_data data=gen_item(dataReader);
                dataMap.Add(data.id,data);
            }

            App.game.dataBaseMgr.staticDBA.Close();
        }

        private static s_pet_cultivate_info_data gen_item(SqliteDataReader dataReader)
        {
            int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int needStepNum = dataReader.GetInt32(dataReader.GetOrdinal("needStepNum"));
            int costGold = dataReader.GetInt32(dataReader.GetOrdinal("costGold"));
            int costRedDiamond = dataReader.GetInt32(dataReader.GetOrdinal("costRedDiamond"));
            // These three columns are read with GetString, so they are returned as text; no
            // splitting or number conversion happens in this class.
            string cultivateUpLimit = dataReader.GetString(dataReader.GetOrdinal("cultivateUpLimit"));
            string interregional = dataReader.GetString(dataReader.GetOrdinal("interregional"));
            string randinterval = dataReader.GetString(dataReader.GetOrdinal("randinterval"));

            s_pet_cultivate_info_data data=(new s_pet_cultivate_info_data(id, needStepNum, costGold, costRedDiamond, cultivateUpLimit, interregional, randinterval));
            return data;
        }

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }
    }
}
