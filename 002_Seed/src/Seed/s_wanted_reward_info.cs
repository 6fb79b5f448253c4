/*
 * Caches rows of the s_wanted_reward_info table as immutable s_wanted_reward_info_data objects in
 * the static dataMap, keyed by id. GetDataById fills the cache one row at a time through AddData.
 * The GetDataByQuery overloads add whatever rows a filtered select returns, and LoadAllData clears
 * the cache and reads the whole table. Each path that builds objects uses gen_item and then closes
 * staticDBA. GetDataCount queries the database and ignores the cache.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    class s_wanted_reward_info
    {
        private const string tableName = "s_wanted_reward_info";

        /// <summary>
        /// One table row. Its fields are readonly and set only by the constructor, so a cached
        /// instance can be shared by all callers.
        /// </summary>
        public class s_wanted_reward_info_data
        {
            public readonly int id;
			public readonly int rank_range_min;
			public readonly int rank_range_max;
			public readonly int reward;
			public readonly int drop_packet;

            public s_wanted_reward_info_data(int id, 
				int rank_range_min, 
				int rank_range_max, 
				int reward, 
				int drop_packet)
			{
				this.id = id;
				this.rank_range_min = rank_range_min;
				this.rank_range_max = rank_range_max;
				this.reward = reward;
				this.drop_packet = drop_packet;
			}
        }

        /// <summary>
        /// Shared cache keyed by the id column. It is public, so any code can read it directly
        /// after LoadAllData.
        /// </summary>
        public static Dictionary<int, s_wanted_reward_info_data> dataMap = new Dictionary<int, s_wanted_reward_info_data>();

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
        /// Fetches the one row whose id equals idParm, converting the id to text because
        /// SelectWhere takes string values. Returns false and adds nothing when no row matches.
        /// </summary>
        private static bool AddData(int idParm)
        {
            string valueString = System.Convert.ToString(idParm);

            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{valueString});

            if(!sqReader.Read())
            {
                return false;
            }

            s_wanted_reward_info_data data = gen_item(sqReader);

            dataMap.Add(data.id, data);

            App.game.dataBaseMgr.staticDBA.Close();

            return true;
        }

        /// <summary>
        /// Example: a first call with id 5 misses the map, AddData loads row 5, and later calls
        /// with 5 are served from the map. An id with no row logs and returns null on every call,
        /// because misses are not cached.
        /// </summary>
        public static s_wanted_reward_info_data GetDataById(int id)
        {
            if(dataMap.ContainsKey(id) == false)
			{
                if(AddData(id) == false)
                {
                    Debuger.Log("this id cant be found: " + id);
                    return null;
                }
            }

            return dataMap[id];
        }

        private static List<s_wanted_reward_info_data> readData(SqliteDataReader reader)
        {
            List<s_wanted_reward_info_data> list = new List<s_wanted_reward_info_data>();
			
			while(reader.Read())
			{
                s_wanted_reward_info_data data = gen_item(reader);

                // Rows already cached keep their stored instance, so the returned list may hold a
                // different object with the same values.
                if(dataMap.ContainsKey(data.id) == false)
                {
                    dataMap.Add(data.id, data);
                }

                list.Add(data);
			}

            // Closed only after the loop, since gen_item reads each row from the open reader.
            App.game.dataBaseMgr.staticDBA.Close();

            return list;
        }

        public static List<s_wanted_reward_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);

            List<s_wanted_reward_info_data> list = readData(sqReader);

            return list;
        }

        public static List<s_wanted_reward_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
            
            List<s_wanted_reward_info_data> list = readData(sqReader);

            return list;
        }

        public static List<s_wanted_reward_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
            
            List<s_wanted_reward_info_data> list = readData(sqReader);

            return list;
        }

        public static List<s_wanted_reward_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);

            List<s_wanted_reward_info_data> list = readData(sqReader);

            return list;
        }

        public static void LoadAllData()
        {
            // Clearing first makes this a full reload; without it the Add calls below would throw
            // on ids kept from an earlier load.
            UnLoadAllData();

            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

            while(sqReader.Read())
            {
                s_wanted_reward_info_data data = gen_item(sqReader);

                dataMap.Add(data.id, data);
            }

            App.game.dataBaseMgr.staticDBA.Close();
        }

        private static s_wanted_reward_info_data gen_item(SqliteDataReader dataReader)
        {
			// Columns are found by name via GetOrdinal, so their order in the table does not
			// matter, but each must exist and be readable as an integer.
			int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int rank_range_min = dataReader.GetInt32(dataReader.GetOrdinal("rank_range_min"));
            int rank_range_max = dataReader.GetInt32(dataReader.GetOrdinal("rank_range_max"));
            int reward = dataReader.GetInt32(dataReader.GetOrdinal("reward"));
            int drop_packet = dataReader.GetInt32(dataReader.GetOrdinal("drop_packet"));
			return new s_wanted_reward_info_data(id, rank_range_min, rank_range_max, reward, drop_packet);
        }

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }
    }
}
