/*
 * Reads rows of the s_pet_compound_info SQLite table into immutable s_pet_compound_info_data
 * objects holding eight integer columns, and caches them in a static dictionary keyed by id. A
 * lookup by id checks the cache first and only queries the database on a miss. Filtered queries
 * return every matching row and add to the cache only ids it lacks. A full load clears the cache
 * and refills it from the whole table. All row decoding goes through gen_item, and the shared
 * staticDBA is closed after a read has consumed its rows; row counts are asked of the database and
 * never read from the cache.
 */
namespace Seed
{
    using System;
    using System.Collections.Generic;
    using Mono.Data.Sqlite;

    internal class s_pet_compound_info
    {
        /// <summary>
        /// All eight values are integers set once in the constructor and readonly afterwards, so
        /// cached instances can be shared freely.
        /// </summary>
        public class s_pet_compound_info_data
        {
            public readonly int id;
            public readonly int frontid;
            public readonly int queenid;
            public readonly int quantity1;
            public readonly int type;
            public readonly int quality;
            public readonly int quantity2;
            public readonly int compoundmoney;

            public s_pet_compound_info_data(int id, int frontid, int queenid, int quantity1, int type, int quality, int quantity2, int compoundmoney)
            {
                this.id = id;
                this.frontid = frontid;
                this.queenid = queenid;
                this.quantity1 = quantity1;
                this.type = type;
                this.quality = quality;
                this.quantity2 = quantity2;
                this.compoundmoney = compoundmoney;
            }
        }

        public s_pet_compound_info()
        {
        }
        
        private const string tableName = "s_pet_compound_info";
        /// <summary>
        /// The same dictionary serves all callers and is filled in three ways: single-id misses,
        /// filtered queries and LoadAllData, so its contents depend on which of these ran before.
        /// </summary>
        public static Dictionary<int, s_pet_compound_info_data> dataMap = new Dictionary<int, s_pet_compound_info_data>();


        public static int GetDataCount()
        {
            int num= App.game.dataBaseMgr.staticDBA.GetRowCount("s_pet_compound_info");
            return num;
        }

        /// <summary>
        /// The three arrays are forwarded unchanged to GetRowCount; as in AddData, each condition
        /// is one column, one operator and one value at the same index. The count comes from the
        /// database, not from dataMap.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int num= App.game.dataBaseMgr.staticDBA.GetRowCount("s_pet_compound_info", col, op, value);
            return num;
        }

        private static bool AddData(int idParm)
        {
            // SelectWhere takes its values as strings, so the integer key is converted first, e.g.
            // 105 to "105".
            string id = Convert.ToString(idParm);

            SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere("s_pet_compound_info", new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{id});
            // Returning false before anything is added lets GetDataById report a missing id
            // without leaving a partial entry in the cache.
            if (!dataReader.Read())
            {
                return false;
            }

            s_pet_compound_info_data data=gen_item(dataReader);
            dataMap.Add(data.id,data);

            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        public static s_pet_compound_info_data GetDataById(int id)
        {
            // A cache hit returns the stored object with no database work. On a miss, AddData
            // either caches the row and the indexer below finds it, or reports failure, in which
            // case the id is logged and null is returned; a missing id is never remembered, so
            // repeated requests for it query each time.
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

        private static List<s_pet_compound_info_data> readData(SqliteDataReader reader)
        {
            List<s_pet_compound_info_data> ret_list=new List<s_pet_compound_info_data>();
            while (reader.Read())
            {
                s_pet_compound_info_data data=gen_item(reader);
                // Existing entries win: if id 3 is cached and a query returns ids 3 and 4, only 4
                // is added, yet both freshly built rows go into the returned list.
                if (!dataMap.ContainsKey(data.id))
                {
                    dataMap.Add(data.id,data);
                }
                ret_list.Add(data);
            }
            // Close runs only after the loop has read every row and built its object.
            App.game.dataBaseMgr.staticDBA.Close();
            return ret_list;
        }

        public static List<s_pet_compound_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader dataReader=App.game.dataBaseMgr.staticDBA.SelectWhere("s_pet_compound_info", new string[]{"*"}, col, op, value);
            List<s_pet_compound_info_data> ret_list=readData(dataReader);

            return ret_list;
        }
        /// <summary>
        /// Identical to the three-argument overload except that orderItem and orderOp are also
        /// passed to SelectWhere; caching and the returned list behave the same.
        /// </summary>
        public static List<s_pet_compound_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader dataReader=App.game.dataBaseMgr.staticDBA.SelectWhere("s_pet_compound_info", new string[]{"*"}, col, op, value, orderItem, orderOp);
            List<s_pet_compound_info_data> ret_list=readData(dataReader);
  
            return ret_list;
        }

        /// <summary>
        /// start and count are passed through to SelectWhere untouched; the rows returned are
        /// cached by readData exactly as in the unpaged overloads.
        /// </summary>
        public static List<s_pet_compound_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader dataReader=App.game.dataBaseMgr.staticDBA.SelectWhere("s_pet_compound_info", new string[]{"*"}, col, op, value, start, count);
            List<s_pet_compound_info_data> ret_list=readData(dataReader);

            return ret_list;
        }

        public static List<s_pet_compound_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader dataReader=App.game.dataBaseMgr.staticDBA.SelectWhere("s_pet_compound_info", new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
            List<s_pet_compound_info_data> ret_list=readData(dataReader);
  
            return ret_list;
        }

        public static void LoadAllData()
        {
            // Without this clear, any id cached earlier through GetDataById or a query would make
            // the Add below throw; ids repeated within the table would still throw.
            UnLoadAllData();
            SqliteDataReader dataReader=App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (dataReader.Read())
            {
                s_pet_compound_info_data data=gen_item(dataReader);
                dataMap.Add(data.id,data);
            }

            App.game.dataBaseMgr.staticDBA.Close();
        }

        private static s_pet_compound_info_data gen_item(SqliteDataReader dataReader)
        {
            // Each column is located by name with GetOrdinal and read as a 32-bit integer, so all
            // eight named columns must be present in the row.
            int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int frontid = dataReader.GetInt32(dataReader.GetOrdinal("frontid"));
            int queenid = dataReader.GetInt32(dataReader.GetOrdinal("queenid"));
            int quantity1 = dataReader.GetInt32(dataReader.GetOrdinal("quantity1"));
            int type = dataReader.GetInt32(dataReader.GetOrdinal("type"));
            int quality = dataReader.GetInt32(dataReader.GetOrdinal("quality"));
            int quantity2 = dataReader.GetInt32(dataReader.GetOrdinal("quantity2"));
            int compoundmoney = dataReader.GetInt32(dataReader.GetOrdinal("compoundmoney"));

            s_pet_compound_info_data data=(new s_pet_compound_info_data(id, frontid, queenid, quantity1, type, quality, quantity2, compoundmoney));
            return data;
        }

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }
    }
}
