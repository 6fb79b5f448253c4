/*
 * Serves s_word_progress_info rows, each made only of integer columns, from a static id-keyed
 * cache backed by the static database. GetDataById checks dataMap and, on a miss, loads one row
 * through AddData. GetDataByQuery hands its arguments to SelectWhere and runs the reader through
 * readData, which returns every row and caches unseen ids. LoadAllData clears the map and reads
 * the full table. gen_item is shared by all three paths, and each path that builds objects then
 * calls staticDBA.Close.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    class s_word_progress_info
    {
        private const string tableName = "s_word_progress_info";

        /// <summary>
        /// Readonly value object for one row; being immutable, one cached instance can go to every
        /// caller.
        /// </summary>
        public class s_word_progress_info_data
        {
            public readonly int id;
			public readonly int type;
			public readonly int level;
			public readonly int progress;
			public readonly int properties;
			public readonly int rolelevel;
			public readonly int level_text;

            public s_word_progress_info_data(int id, 
				int type, 
				int level, 
				int progress, 
				int properties, 
				int rolelevel, 
				int level_text)
			{
				this.id = id;
				this.type = type;
				this.level = level;
				this.progress = progress;
				this.properties = properties;
				this.rolelevel = rolelevel;
				this.level_text = level_text;
			}
        }

        /// <summary>
        /// The key is each row's id column. Entries persist until UnLoadAllData or LoadAllData
        /// clears them.
        /// </summary>
        public static Dictionary<int, s_word_progress_info_data> dataMap = new Dictionary<int, s_word_progress_info_data>();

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
            // SelectWhere takes its values as strings, so the id is converted before building the
            // id = value filter.
            string valueString = System.Convert.ToString(idParm);

            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{valueString});

            if(!sqReader.Read())
            {
                return false;
            }

            s_word_progress_info_data data = gen_item(sqReader);

            // This Add cannot collide, since the caller found the id absent and the row's id
            // equals idParm.
            dataMap.Add(data.id, data);

            App.game.dataBaseMgr.staticDBA.Close();

            return true;
        }

        /// <summary>
        /// Null means no row has this id. The miss is logged and not cached, so each retry runs the
        /// select again.
        /// </summary>
        public static s_word_progress_info_data GetDataById(int id)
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

        private static List<s_word_progress_info_data> readData(SqliteDataReader reader)
        {
            List<s_word_progress_info_data> list = new List<s_word_progress_info_data>();
			
			while(reader.Read())
			{
                s_word_progress_info_data data = gen_item(reader);

                // Keeps the first instance cached for an id; the new object still goes into the
                // returned list.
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
        /// Besides returning the matching rows, this warms the cache, so later GetDataById calls
        /// for those ids skip the database.
        /// </summary>
        public static List<s_word_progress_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);

            List<s_word_progress_info_data> list = readData(sqReader);

            return list;
        }

        public static List<s_word_progress_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
            
            List<s_word_progress_info_data> list = readData(sqReader);

            return list;
        }

        /// <summary>
        /// Paged variant: start and count are handed to SelectWhere unchanged.
        /// </summary>
        public static List<s_word_progress_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
            
            List<s_word_progress_info_data> list = readData(sqReader);

            return list;
        }

        public static List<s_word_progress_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);

            List<s_word_progress_info_data> list = readData(sqReader);

            return list;
        }

        public static void LoadAllData()
        {
            // Without this clear, reloading would make the Add below throw on the first id already
            // present.
            UnLoadAllData();

            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

            while(sqReader.Read())
            {
                s_word_progress_info_data data = gen_item(sqReader);

                // No duplicate check here, so the table's id values must be unique.
                dataMap.Add(data.id, data);
            }

            App.game.dataBaseMgr.staticDBA.Close();
        }

        private static s_word_progress_info_data gen_item(SqliteDataReader dataReader)
        {
			// All seven columns are read by name as 32-bit integers via GetOrdinal, so a renamed
			// or non-integer column fails here.
			int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int type = dataReader.GetInt32(dataReader.GetOrdinal("type"));
            int level = dataReader.GetInt32(dataReader.GetOrdinal("level"));
            int progress = dataReader.GetInt32(dataReader.GetOrdinal("progress"));
            int properties = dataReader.GetInt32(dataReader.GetOrdinal("properties"));
            int rolelevel = dataReader.GetInt32(dataReader.GetOrdinal("rolelevel"));
            int level_text = dataReader.GetInt32(dataReader.GetOrdinal("level_text"));
			return new s_word_progress_info_data(id, type, level, progress, properties, rolelevel, level_text);
        }

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }
    }
}
