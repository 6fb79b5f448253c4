/*
 * Loads rows of the s_pass_shop_info SQLite table as immutable records with five integer columns
 * and caches them in the static dataMap by id. GetDataById serves cached records and fetches
 * missing ones with AddData; the four GetDataByQuery overloads forward their arguments to
 * SelectWhere and share readData, which also caches new ids; LoadAllData discards the cache and
 * refills it from the full table. All records are built by gen_item.
 */
namespace Seed{
    using System.Collections.Generic;
    using System;
    using System.Data;
    using Mono.Data.Sqlite;

    class s_pass_shop_info {
        private const string tableName = "s_pass_shop_info";
        /// <summary>
        /// Row record whose five fields are all ints read straight from the table and fixed at
        /// construction.
        /// </summary>
        public class s_pass_shop_info_data{
            public readonly int id;
            public readonly int shoptype;
            public readonly int itemid;
            public readonly int itemnumbermin;
            public readonly int itemmoney;

            public s_pass_shop_info_data(int id, int shoptype, int itemid, int itemnumbermin, int itemmoney){
                this.id = id;
                this.shoptype = shoptype;
                this.itemid = itemid;
                this.itemnumbermin = itemnumbermin;
                this.itemmoney = itemmoney;
            }
        }

        /// <summary>
        /// Id-keyed cache shared by every method here; it holds only rows that some lookup, query
        /// or full load has read.
        /// </summary>
        public static Dictionary<int, s_pass_shop_info_data> dataMap = new Dictionary<int, s_pass_shop_info_data>();

        /// <summary>
        /// Table row count from the database, which may exceed dataMap.Count when the cache is
        /// partial.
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
        /// Queries a single id, e.g. 120 as column "id", operator "=", value "120", and caches the
        /// row if one exists. The id must be absent from dataMap, because Dictionary.Add throws on
        /// a duplicate; GetDataById ensures this.
        /// </summary>
        static bool AddData(int idParm) {
            string queryKey = System.Convert.ToString(idParm);
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { queryKey });

            if(!sqReader.Read()) return false;

            s_pass_shop_info_data _s_pass_shop_info_data = gen_item(sqReader);

            dataMap.Add(_s_pass_shop_info_data.id, _s_pass_shop_info_data);
            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        /// <summary>
        /// Returns the record from cache or database; when neither has it the id is logged and null
        /// is returned, and the next call for it queries again.
        /// </summary>
        public static s_pass_shop_info_data GetDataById(int id) {
            if (!dataMap.ContainsKey(id)){
                if(!AddData(id)){
                    Debuger.Log("this id cant be found: " + id);
                    return null;
                }
            }
            return dataMap[id];
        }

        /// <summary>
        /// Reads all rows from a query reader into a list in reader order, caching ids not seen
        /// before. Already-cached ids keep their map entry, so the list may hold a newer instance
        /// than dataMap for the same id.
        /// </summary>
        static List<s_pass_shop_info_data> readData(SqliteDataReader reader)
        {
            List<s_pass_shop_info_data> lstData = new List<s_pass_shop_info_data>();
            while (reader.Read())
            {
                s_pass_shop_info_data _s_pass_shop_info_data = gen_item(reader);

                if (!dataMap.ContainsKey(_s_pass_shop_info_data.id))
                {
                    dataMap.Add(_s_pass_shop_info_data.id, _s_pass_shop_info_data);
                }
                lstData.Add(_s_pass_shop_info_data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return lstData;
        }

        public static List<s_pass_shop_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);
            List<s_pass_shop_info_data> lstData = readData(sqReader);
            return lstData;
        }

        /// <summary>
        /// Filter plus ordering; orderItem and orderOp go unchanged to SelectWhere.
        /// </summary>
        public static List<s_pass_shop_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);
            List<s_pass_shop_info_data> lstData = readData(sqReader);
            return lstData;
        }

        public static List<s_pass_shop_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);
            List<s_pass_shop_info_data> lstData = readData(sqReader);
            return lstData;
        }

        /// <summary>
        /// Filter, ordering, start and count together, all forwarded to SelectWhere.
        /// </summary>
        public static List<s_pass_shop_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
            List<s_pass_shop_info_data> lstData = readData(sqReader);
            return lstData;
        }

        /// <summary>
        /// Emptying the cache first means Add can only throw when the table holds the same id in
        /// two rows.
        /// </summary>
        public static void LoadAllData() {
            UnLoadAllData();

            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

            while (sqReader.Read()) {
                s_pass_shop_info_data _s_pass_shop_info_data = gen_item(sqReader);

                dataMap.Add(_s_pass_shop_info_data.id, _s_pass_shop_info_data);
            }
            App.game.dataBaseMgr.staticDBA.Close();

        }

        /// <summary>
        /// Every column is read as Int32 by name, so the reader must expose id, shoptype, itemid,
        /// itemnumbermin and itemmoney.
        /// </summary>
        static s_pass_shop_info_data gen_item(SqliteDataReader dataReader) {
			int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int shoptype = dataReader.GetInt32(dataReader.GetOrdinal("shoptype"));
			int itemid = dataReader.GetInt32(dataReader.GetOrdinal("itemid"));
			int itemnumbermin = dataReader.GetInt32(dataReader.GetOrdinal("itemnumbermin"));
			int itemmoney = dataReader.GetInt32(dataReader.GetOrdinal("itemmoney"));

            return new s_pass_shop_info_data(id,shoptype,itemid,itemnumbermin,itemmoney);
        }

        /// <summary>
        /// Clears the cache; lookups and queries reload records on demand afterwards.
        /// </summary>
        public static void UnLoadAllData() {
            dataMap.Clear();
        }
    }
}
