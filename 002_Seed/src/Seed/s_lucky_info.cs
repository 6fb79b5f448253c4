/*
 * Reads rows of the s_lucky_info SQLite table into immutable records and caches them in the static
 * dataMap, keyed by id. GetDataById fills the cache lazily, one row at a time, through AddData.
 * The GetDataByQuery overloads cache each returned row whose id is not yet present. LoadAllData
 * clears the cache and refills it from the whole table. Records are always built by gen_item, and
 * the reading paths call staticDBA.Close() once they have built their records, while GetDataCount
 * asks the database directly and never looks at the cache.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
    class s_lucky_info
    {
        private const string tableName = "s_lucky_info";

        /// <summary>
        /// One table row. All fields are readonly and set only by the constructor, so a cached
        /// record can be handed to many callers without any of them changing it.
        /// </summary>
        public class s_lucky_info_data
        { 
            public readonly int id;
            public readonly int exp;
            public readonly int money;
            public readonly int odds;
            public readonly string multiple;
            public readonly int certainly;
            public readonly int chonghun;
            public readonly int bluediamond;

            public s_lucky_info_data(int id,int exp,int money,int odds,string multiple,int certainly,int chonghun,int bluediamond)
            { 
                this.id=id;
                this.exp=exp;
                this.money=money;
                this.odds=odds;
                this.multiple=multiple;
                this.certainly=certainly;
                this.chonghun=chonghun;
                this.bluediamond=bluediamond;
            }
        }

        /// <summary>
        /// Static cache used by every method here, keyed by the row's id column. LoadAllData and
        /// UnLoadAllData reset it; the other readers only add to it.
        /// </summary>
        public static Dictionary<int, s_lucky_info_data> dataMap = new Dictionary<int, s_lucky_info_data>();


        /// <summary>
        /// Counts rows in the table itself, not entries in dataMap, so the two numbers can differ
        /// until LoadAllData has run.
        /// </summary>
        public static int GetDataCount()
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);

            return count;
        }

        /// <summary>
        /// Counts only matching rows. col, op and value are parallel arrays where index i of each
        /// forms one condition, as AddData's call with "id", "=" and the id text shows.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);

            return count;
        }

        /// <summary>
        /// Fetches the row whose id equals idParm and caches it, returning true only when a row was
        /// read. The id becomes its decimal text, so 42 is sent as "42", because SelectWhere takes
        /// string values. Only the first returned row is used.
        /// </summary>
        private static bool AddData(int idParm)
        {
            string id = System.Convert.ToString(idParm);
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { id });
            if (reader.Read())
            {
                s_lucky_info_data tmp = gen_item(reader);
                // The key is the id read back from the row, which is what GetDataById then looks
                // up with the id it was asked for.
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
        /// Cache-first lookup. A hit returns the stored record without touching the database. A
        /// miss calls AddData once; if no row has that id, it logs the id and returns null, so
        /// callers must check for null. Missed ids are not remembered, so asking again queries
        /// again.
        /// </summary>
        public static s_lucky_info_data GetDataById(int id)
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
        /// Drains the reader into a new list in row order. Rows whose id is already cached still go
        /// into the list, but the map keeps its earlier record, so a list entry and dataMap[id] may
        /// be different objects.
        /// </summary>
        private static List<s_lucky_info_data> readData(SqliteDataReader reader)
        {
            List<s_lucky_info_data> tmpList = new List<s_lucky_info_data>();

            while (reader.Read())
            {
                s_lucky_info_data tmp = gen_item(reader);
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
        /// Runs the filtered query and passes the reader to readData, so every returned row also
        /// lands in the cache. No match gives an empty list, not null.
        /// </summary>
        public static List<s_lucky_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);

            List<s_lucky_info_data> tmpList = readData(reader);

            return tmpList;
        }


        /// <summary>
        /// Same filter, with orderItem and orderOp handed on to SelectWhere. The list keeps
        /// whatever order the reader delivers.
        /// </summary>
        public static List<s_lucky_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);

            List<s_lucky_info_data> tmpList = readData(reader);

            return tmpList;
        }


        /// <summary>
        /// start and count go unchanged to SelectWhere, and readData still caches whatever rows
        /// come back.
        /// </summary>
        public static List<s_lucky_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);

            List<s_lucky_info_data> tmpList = readData(reader);

            return tmpList;
        }

        public static List<s_lucky_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);

            List<s_lucky_info_data> tmpList = readData(reader);

            return tmpList;
        } 

        /// <summary>
        /// The cache is cleared first because the loop uses Dictionary.Add, which throws on a key
        /// already present. Without the clear, any record cached earlier by GetDataById or a query
        /// would make the reload throw. The same holds for ids repeated within the table.
        /// </summary>
        public static void LoadAllData()
        {
            UnLoadAllData();
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            
            while (reader.Read())
            {
                s_lucky_info_data tmp = gen_item(reader);
                dataMap.Add(tmp.id, tmp);
            }

            App.game.dataBaseMgr.staticDBA.Close();
        }

        /// <summary>
        /// Builds a record from the reader's current row, finding each column by name with
        /// GetOrdinal, so column order in the table does not matter. Only multiple is read as text;
        /// the other seven columns are read as 32-bit integers.
        /// </summary>
        private static s_lucky_info_data gen_item(SqliteDataReader dataReader)
        {
            int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int exp = dataReader.GetInt32(dataReader.GetOrdinal("exp"));
            int money = dataReader.GetInt32(dataReader.GetOrdinal("money"));
            int odds = dataReader.GetInt32(dataReader.GetOrdinal("odds"));
            string multiple = dataReader.GetString(dataReader.GetOrdinal("multiple"));
            int certainly = dataReader.GetInt32(dataReader.GetOrdinal("certainly"));
            int chonghun = dataReader.GetInt32(dataReader.GetOrdinal("chonghun"));
            int bluediamond = dataReader.GetInt32(dataReader.GetOrdinal("bluediamond"));
            return new s_lucky_info_data(id ,exp ,money ,odds ,multiple ,certainly ,chonghun ,bluediamond);
        }

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }
    }
}
