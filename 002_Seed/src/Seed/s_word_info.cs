/*
 * Loads rows of s_word_info from the static database into s_word_info_data objects and caches them
 * by id in the static dataMap. Lookups by id check the map first and fall back to a one-row select
 * in AddData. The GetDataByQuery overloads run a wider select and feed readData, which both
 * returns the rows and caches new ids. LoadAllData empties the map and refills it from the full
 * table. gen_item turns every reader row into an object, and each path that builds objects closes
 * staticDBA afterwards.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    class s_word_info
    {
        private const string tableName = "s_word_info";

        /// <summary>
        /// Readonly snapshot of one row. Apart from id, every stat column (HP, damage, armor and
        /// the rest) is held as a string exactly as stored.
        /// </summary>
        public class s_word_info_data
        {
            public readonly int id;
			public readonly string HP;
			public readonly string damage;
			public readonly string armor;
			public readonly string hit;
			public readonly string dodge;
			public readonly string criticalStrike;
			public readonly string resilience;
			public readonly string criticalStrikeDamage;

            public s_word_info_data(int id, 
				string HP, 
				string damage, 
				string armor, 
				string hit, 
				string dodge, 
				string criticalStrike, 
				string resilience, 
				string criticalStrikeDamage)
			{
				this.id = id;
				this.HP = HP;
				this.damage = damage;
				this.armor = armor;
				this.hit = hit;
				this.dodge = dodge;
				this.criticalStrike = criticalStrike;
				this.resilience = resilience;
				this.criticalStrikeDamage = criticalStrikeDamage;
			}
        }

        /// <summary>
        /// Maps id to the cached row object. It is shared by every method here and by any outside
        /// reader of this public field.
        /// </summary>
        public static Dictionary<int, s_word_info_data> dataMap = new Dictionary<int, s_word_info_data>();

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

            // Selects all columns where id = idParm, passing the value as the text form of the
            // integer.
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{valueString});

            // No matching row: report failure so GetDataById can log and return null.
            if(!sqReader.Read())
            {
                return false;
            }

            s_word_info_data data = gen_item(sqReader);

            dataMap.Add(data.id, data);

            App.game.dataBaseMgr.staticDBA.Close();

            return true;
        }

        public static s_word_info_data GetDataById(int id)
        {
            // Only a cache miss reaches the database; a found id is returned from the map with no
            // query.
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

        /// <summary>
        /// Reads every remaining row of the reader. Example: if ids 3 and 4 come back and 3 is
        /// already cached, only 4 is added to dataMap, while the list holds fresh objects for both.
        /// </summary>
        private static List<s_word_info_data> readData(SqliteDataReader reader)
        {
            List<s_word_info_data> list = new List<s_word_info_data>();
			
			while(reader.Read())
			{
                s_word_info_data data = gen_item(reader);

                if(dataMap.ContainsKey(data.id) == false)
                {
                    dataMap.Add(data.id, data);
                }

                list.Add(data);
			}

            // Called after the reader is exhausted, never between rows that gen_item still has to
            // read.
            App.game.dataBaseMgr.staticDBA.Close();

            return list;
        }

        public static List<s_word_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);

            List<s_word_info_data> list = readData(sqReader);

            return list;
        }

        public static List<s_word_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
            
            List<s_word_info_data> list = readData(sqReader);

            return list;
        }

        /// <summary>
        /// start and count go straight to SelectWhere alongside the filter.
        /// </summary>
        public static List<s_word_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
            
            List<s_word_info_data> list = readData(sqReader);

            return list;
        }

        public static List<s_word_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);

            List<s_word_info_data> list = readData(sqReader);

            return list;
        }

        public static void LoadAllData()
        {
            // Emptied first, so a repeated load rebuilds the map rather than failing on ids it
            // already holds.
            UnLoadAllData();

            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

            while(sqReader.Read())
            {
                s_word_info_data data = gen_item(sqReader);

                dataMap.Add(data.id, data);
            }

            App.game.dataBaseMgr.staticDBA.Close();
        }

        private static s_word_info_data gen_item(SqliteDataReader dataReader)
        {
			// Each value is located by column name, so the table may order its columns freely. A
			// missing name or a non-text stat column stops the read.
			int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            string HP = dataReader.GetString(dataReader.GetOrdinal("HP"));
            string damage = dataReader.GetString(dataReader.GetOrdinal("damage"));
            string armor = dataReader.GetString(dataReader.GetOrdinal("armor"));
            string hit = dataReader.GetString(dataReader.GetOrdinal("hit"));
            string dodge = dataReader.GetString(dataReader.GetOrdinal("dodge"));
            string criticalStrike = dataReader.GetString(dataReader.GetOrdinal("criticalStrike"));
            string resilience = dataReader.GetString(dataReader.GetOrdinal("resilience"));
            string criticalStrikeDamage = dataReader.GetString(dataReader.GetOrdinal("criticalStrikeDamage"));
			return new s_word_info_data(id, HP, damage, armor, hit, dodge, criticalStrike, resilience, criticalStrikeDamage);
        }

        /// <summary>
        /// Afterwards every id is fetched from the database again on its next GetDataById call.
        /// </summary>
        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }
    }
}
