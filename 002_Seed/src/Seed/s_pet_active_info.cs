/*
 * Reads rows of the s_pet_active_info SQLite table into immutable s_pet_active_info_data objects
 * and keeps them in a static dictionary keyed by id. GetDataById fills that cache one row at a
 * time on demand. GetDataByQuery runs a filtered query, returns all matches and caches the ones
 * not yet present. LoadAllData replaces the cache with the whole table. Each read path builds rows
 * through gen_item and calls Close on the shared staticDBA once the rows are turned into objects,
 * while the two GetDataCount overloads go straight to the database and leave the cache alone.
 */
namespace Seed
{
    using System;
    using System.Collections.Generic;
    using Mono.Data.Sqlite;

    internal class s_pet_active_info
    {
        /// <summary>
        /// Row holder whose fields are readonly and set only in the constructor, so one instance
        /// can sit in dataMap and be handed to many callers without any of them changing it.
        /// </summary>
        public class s_pet_active_info_data
        {
            public readonly int id;
            public readonly int type;
            public readonly int skillid;
            public readonly int stepNum;

            public s_pet_active_info_data(int id, int type, int skillid, int stepNum)
            {
                this.id = id;
                this.type = type;
                this.skillid = skillid;
                this.stepNum = stepNum;
            }
        }

        public s_pet_active_info()
        {
        }
        
        private const string tableName = "s_pet_active_info";
        /// <summary>
        /// Public and static, so one cache is shared by all callers for the life of the process; it
        /// grows through lookups and queries and is emptied only by UnLoadAllData, including the
        /// clear at the start of LoadAllData.
        /// </summary>
        public static Dictionary<int, s_pet_active_info_data> dataMap = new Dictionary<int, s_pet_active_info_data>();


        public static int GetDataCount()
        {
            int num= App.game.dataBaseMgr.staticDBA.GetRowCount("s_pet_active_info");
            return num;
        }

        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int num= App.game.dataBaseMgr.staticDBA.GetRowCount("s_pet_active_info", col, op, value);
            return num;
        }

        private static bool AddData(int idParm)
        {
            string id = Convert.ToString(idParm);

            // The id becomes a single condition spread over three one-element arrays at the same
            // index (column "id", operator "=", value as text), e.g. 42 is sent as "42"; the
            // GetDataByQuery and GetDataCount arrays follow the same shape.
            SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere("s_pet_active_info", new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{id});
            // Only the first returned row is used; false tells GetDataById the id is absent, so
            // nothing is cached.
            if (!dataReader.Read())
            {
                return false;
            }

            s_pet_active_info_data data=gen_item(dataReader);
            dataMap.Add(data.id,data);

            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        public static s_pet_active_info_data GetDataById(int id)
        {
            // Example: the first call with 7 misses the map, AddData queries and caches row 7, and
            // later calls return that same object with no query. If no row 7 exists, the miss is
            // logged, null is returned and nothing is cached, so each later call queries again and
            // callers must check for null.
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

        private static List<s_pet_active_info_data> readData(SqliteDataReader reader)
        {
            List<s_pet_active_info_data> ret_list=new List<s_pet_active_info_data>();
            // When no row matches, the loop never runs and an empty list is returned, not null.
            while (reader.Read())
            {
                s_pet_active_info_data data=gen_item(reader);
                // A row whose id is already cached leaves the cached object in place, but the list
                // still gets the newly built one, so a list item and the dataMap entry for the
                // same id can be different instances.
                if (!dataMap.ContainsKey(data.id))
                {
                    dataMap.Add(data.id,data);
                }
                ret_list.Add(data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return ret_list;
        }

        public static List<s_pet_active_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader dataReader=App.game.dataBaseMgr.staticDBA.SelectWhere("s_pet_active_info", new string[]{"*"}, col, op, value);
            List<s_pet_active_info_data> ret_list=readData(dataReader);

            return ret_list;
        }
        public static List<s_pet_active_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader dataReader=App.game.dataBaseMgr.staticDBA.SelectWhere("s_pet_active_info", new string[]{"*"}, col, op, value, orderItem, orderOp);
            List<s_pet_active_info_data> ret_list=readData(dataReader);
  
            return ret_list;
        }

        public static List<s_pet_active_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader dataReader=App.game.dataBaseMgr.staticDBA.SelectWhere("s_pet_active_info", new string[]{"*"}, col, op, value, start, count);
            List<s_pet_active_info_data> ret_list=readData(dataReader);

            return ret_list;
        }

        public static List<s_pet_active_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader dataReader=App.game.dataBaseMgr.staticDBA.SelectWhere("s_pet_active_info", new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
            List<s_pet_active_info_data> ret_list=readData(dataReader);
  
            return ret_list;
        }

        public static void LoadAllData()
        {
            // Clearing first keeps Add from throwing on ids that lookups cached earlier; a
            // duplicate id inside the table itself would still make Dictionary.Add throw.
            UnLoadAllData();
            SqliteDataReader dataReader=App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (dataReader.Read())
            {
                s_pet_active_info_data data=gen_item(dataReader);
                dataMap.Add(data.id,data);
            }

            App.game.dataBaseMgr.staticDBA.Close();
        }

        private static s_pet_active_info_data gen_item(SqliteDataReader dataReader)
        {
            // Columns are found by name through GetOrdinal, so the table's column order does not
            // matter, but each of these four columns must exist.
            int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int type = dataReader.GetInt32(dataReader.GetOrdinal("type"));
            int skillid = dataReader.GetInt32(dataReader.GetOrdinal("skillid"));
            int stepNum = dataReader.GetInt32(dataReader.GetOrdinal("stepNum"));

            s_pet_active_info_data data=(new s_pet_active_info_data(id, type, skillid, stepNum));
            return data;
        }

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }
    }
}
