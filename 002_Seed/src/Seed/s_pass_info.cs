/*
 * Reads the s_pass_info SQLite table into immutable records held in a static dataMap keyed by id.
 * Records come only from gen_item, which maps one reader row by column name. GetDataById loads a
 * missing id through AddData, the GetDataByQuery overloads differ only in what they pass to
 * SelectWhere and share readData for building and caching, and LoadAllData swaps the whole cache
 * for a fresh copy of the table. Row counts always come from the database rather than the cache.
 */
namespace Seed{
    using System.Collections.Generic;
    using System;
    using System.Data;
    using Mono.Data.Sqlite;

    class s_pass_info {
        private const string tableName = "s_pass_info";
        /// <summary>
        /// Readonly row record; resName, appear and disappear are stored as strings and pieces as
        /// an int, exactly as read.
        /// </summary>
        public class s_pass_info_data{
            public readonly int id;
            public readonly string resName;
            public readonly int pieces;
            public readonly string appear;
            public readonly string disappear;

            public s_pass_info_data(int id, string resName, int pieces, string appear, string disappear){
                this.id = id;
                this.resName = resName;
                this.pieces = pieces;
                this.appear = appear;
                this.disappear = disappear;
            }
        }

        /// <summary>
        /// Cache shared across this class's methods; lookups by id hit it before touching the
        /// database.
        /// </summary>
        public static Dictionary<int, s_pass_info_data> dataMap = new Dictionary<int, s_pass_info_data>();

        /// <summary>
        /// Queries the table for its row count, independent of how much of it dataMap holds.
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
        /// Loads one row into the cache; id 3 is sent as column "id", operator "=", value "3".
        /// Returns false with the cache untouched when the row is missing. GetDataById calls it
        /// only for ids absent from dataMap, which keeps Dictionary.Add from throwing.
        /// </summary>
        static bool AddData(int idParm) {
            string queryKey = System.Convert.ToString(idParm);
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { queryKey });

            if(!sqReader.Read()) return false;

            s_pass_info_data _s_pass_info_data = gen_item(sqReader);

            dataMap.Add(_s_pass_info_data.id, _s_pass_info_data);
            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        /// <summary>
        /// Returns the cached record, loading it first if needed; an id with no row is logged and
        /// returns null on every call, since failures are not remembered.
        /// </summary>
        public static s_pass_info_data GetDataById(int id) {
            if (!dataMap.ContainsKey(id)){
                if(!AddData(id)){
                    Debuger.Log("this id cant be found: " + id);
                    return null;
                }
            }
            return dataMap[id];
        }

        /// <summary>
        /// Turns each row of a query into a record, returns them in reader order, and caches ids
        /// that were not yet present. For an id already cached, the map entry is kept and the list
        /// receives a separate new instance.
        /// </summary>
        static List<s_pass_info_data> readData(SqliteDataReader reader)
        {
            List<s_pass_info_data> lstData = new List<s_pass_info_data>();
            while (reader.Read())
            {
                s_pass_info_data _s_pass_info_data = gen_item(reader);

                if (!dataMap.ContainsKey(_s_pass_info_data.id))
                {
                    dataMap.Add(_s_pass_info_data.id, _s_pass_info_data);
                }
                lstData.Add(_s_pass_info_data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return lstData;
        }

        /// <summary>
        /// Filter-only query; the three arrays are forwarded unchanged and the result is whatever
        /// readData builds.
        /// </summary>
        public static List<s_pass_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);
            List<s_pass_info_data> lstData = readData(sqReader);
            return lstData;
        }

        public static List<s_pass_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);
            List<s_pass_info_data> lstData = readData(sqReader);
            return lstData;
        }

        /// <summary>
        /// Like the filter-only query, but with start and count also forwarded to SelectWhere.
        /// </summary>
        public static List<s_pass_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);
            List<s_pass_info_data> lstData = readData(sqReader);
            return lstData;
        }

        public static List<s_pass_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
            List<s_pass_info_data> lstData = readData(sqReader);
            return lstData;
        }

        /// <summary>
        /// Reload path: clearing the cache first means a repeated id inside the table is the only
        /// thing that makes Add throw here.
        /// </summary>
        public static void LoadAllData() {
            UnLoadAllData();

            SqliteDataReader sqReader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

            while (sqReader.Read()) {
                s_pass_info_data _s_pass_info_data = gen_item(sqReader);

                dataMap.Add(_s_pass_info_data.id, _s_pass_info_data);
            }
            App.game.dataBaseMgr.staticDBA.Close();

        }

        /// <summary>
        /// Looks up columns by name, so the query must return id, resName, pieces, appear and
        /// disappear; every selection in this class uses "*" to provide them.
        /// </summary>
        static s_pass_info_data gen_item(SqliteDataReader dataReader) {
			int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			string resName = dataReader.GetString(dataReader.GetOrdinal("resName"));
			int pieces = dataReader.GetInt32(dataReader.GetOrdinal("pieces"));
			string appear = dataReader.GetString(dataReader.GetOrdinal("appear"));
			string disappear = dataReader.GetString(dataReader.GetOrdinal("disappear"));

            return new s_pass_info_data(id,resName,pieces,appear,disappear);
        }

        /// <summary>
        /// Drops every cached record; callers holding earlier records keep them, but dataMap no
        /// longer refers to them.
        /// </summary>
        public static void UnLoadAllData() {
            dataMap.Clear();
        }
    }
}
