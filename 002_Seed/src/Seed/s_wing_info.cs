/*
 * Keeps an in-memory copy of s_wing_info rows in the static dataMap, each row wrapped in a
 * readonly s_wing_info_data keyed by its id. GetDataById serves hits from the map and, on a miss,
 * pulls the single matching row through AddData. The GetDataByQuery overloads pass filter, order
 * and paging arguments to SelectWhere and cache any rows not yet present, while LoadAllData
 * replaces the whole map from a full table read. gen_item is the one place that maps columns to
 * fields, and every path that builds objects calls staticDBA.Close afterwards.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    class s_wing_info
    {
        private const string tableName = "s_wing_info";

        /// <summary>
        /// Immutable row: every field is assigned once in the constructor. Several columns, such as
        /// meterial_type, num and properties_num, stay as raw strings, and nothing here parses
        /// them.
        /// </summary>
        public class s_wing_info_data
        {
            public readonly int id;
			public readonly int wing_id;
			public readonly int wing_star;
			public readonly int wing_level_c;
			public readonly int name_id;
			public readonly string model_id;
			public readonly int level_limit;
			public readonly string meterial_type;
			public readonly string meterial_id;
			public readonly string num;
			public readonly string propertiesId;
			public readonly string properties_num;

            public s_wing_info_data(int id, 
				int wing_id, 
				int wing_star, 
				int wing_level_c, 
				int name_id, 
				string model_id, 
				int level_limit, 
				string meterial_type, 
				string meterial_id, 
				string num, 
				string propertiesId, 
				string properties_num)
			{
				this.id = id;
				this.wing_id = wing_id;
				this.wing_star = wing_star;
				this.wing_level_c = wing_level_c;
				this.name_id = name_id;
				this.model_id = model_id;
				this.level_limit = level_limit;
				this.meterial_type = meterial_type;
				this.meterial_id = meterial_id;
				this.num = num;
				this.propertiesId = propertiesId;
				this.properties_num = properties_num;
			}
        }

        /// <summary>
        /// Cache shared by every lookup in this class; each key is a row's id and appears once.
        /// </summary>
        public static Dictionary<int, s_wing_info_data> dataMap = new Dictionary<int, s_wing_info_data>();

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

        private static bool AddData(int idParm)
        {
            string valueString = System.Convert.ToString(idParm);

            // Exact match on id. idParm was turned into a string because the select takes its
            // values as text.
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{valueString});

            if(!sqReader.Read())
            {
                return false;
            }

            s_wing_info_data data = gen_item(sqReader);

            // Add cannot meet an existing key here, since GetDataById calls this only after
            // ContainsKey returned false, and the row's id equals idParm.
            dataMap.Add(data.id, data);

            App.game.dataBaseMgr.staticDBA.Close();

            return true;
        }

        /// <summary>
        /// Returns the cached object, or null after logging when no row has this id. Misses are not
        /// remembered, so asking again for an absent id queries the database again.
        /// </summary>
        public static s_wing_info_data GetDataById(int id)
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

        private static List<s_wing_info_data> readData(SqliteDataReader reader)
        {
            List<s_wing_info_data> list = new List<s_wing_info_data>();
			
			while(reader.Read())
			{
                s_wing_info_data data = gen_item(reader);

                // First instance wins: a row already in the map is not replaced, though the list
                // still gets the newly built object.
                if(dataMap.ContainsKey(data.id) == false)
                {
                    dataMap.Add(data.id, data);
                }

                list.Add(data);
			}

            App.game.dataBaseMgr.staticDBA.Close();

            return list;
        }

        /// <summary>
        /// Filtered select: col, op and value go to SelectWhere unchanged. Each returned row also
        /// lands in the cache for later GetDataById calls.
        /// </summary>
        public static List<s_wing_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);

            List<s_wing_info_data> list = readData(sqReader);

            return list;
        }

        public static List<s_wing_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
            
            List<s_wing_info_data> list = readData(sqReader);

            return list;
        }

        public static List<s_wing_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
            
            List<s_wing_info_data> list = readData(sqReader);

            return list;
        }

        /// <summary>
        /// Combines ordering and paging; orderItem, orderOp, start and count are passed through as
        /// given.
        /// </summary>
        public static List<s_wing_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);

            List<s_wing_info_data> list = readData(sqReader);

            return list;
        }

        public static void LoadAllData()
        {
            UnLoadAllData();

            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

            while(sqReader.Read())
            {
                s_wing_info_data data = gen_item(sqReader);

                // Unlike readData, this does no ContainsKey check, so two rows sharing an id make
                // Dictionary.Add throw partway through the load.
                dataMap.Add(data.id, data);
            }

            App.game.dataBaseMgr.staticDBA.Close();
        }

        private static s_wing_info_data gen_item(SqliteDataReader dataReader)
        {
			int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int wing_id = dataReader.GetInt32(dataReader.GetOrdinal("wing_id"));
            int wing_star = dataReader.GetInt32(dataReader.GetOrdinal("wing_star"));
            int wing_level_c = dataReader.GetInt32(dataReader.GetOrdinal("wing_level_c"));
            int name_id = dataReader.GetInt32(dataReader.GetOrdinal("name_id"));
            // model_id and the material and property columns are read with GetString, so their
            // columns must hold text.
            string model_id = dataReader.GetString(dataReader.GetOrdinal("model_id"));
            int level_limit = dataReader.GetInt32(dataReader.GetOrdinal("level_limit"));
            string meterial_type = dataReader.GetString(dataReader.GetOrdinal("meterial_type"));
            string meterial_id = dataReader.GetString(dataReader.GetOrdinal("meterial_id"));
            string num = dataReader.GetString(dataReader.GetOrdinal("num"));
            string propertiesId = dataReader.GetString(dataReader.GetOrdinal("propertiesId"));
            string properties_num = dataReader.GetString(dataReader.GetOrdinal("properties_num"));
			return new s_wing_info_data(id, wing_id, wing_star, wing_level_c, name_id, model_id, level_limit, meterial_type, meterial_id, num, propertiesId, properties_num);
        }

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }
    }
}
