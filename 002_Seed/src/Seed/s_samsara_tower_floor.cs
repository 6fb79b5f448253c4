/*
 * Reads the s_samsara_tower_floor SQLite table into immutable records of four integers and two
 * strings, cached by id in a static dictionary. GetDataById loads a single row on a cache miss.
 * LoadAllData swaps in the whole table, and the GetDataByQuery overloads return filtered rows and
 * cache any new ids along the way. Every reader is turned into records by gen_item and followed by
 * a Close on the shared database accessor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
namespace Seed{
    class s_samsara_tower_floor
    {
        /// <summary>
        /// Immutable row record; its constructor takes values in the same order gen_item reads the
        /// columns.
        /// </summary>
        public class s_samsara_tower_floor_data
        {
            public readonly int id;
            public readonly int requiredLevel;
            public readonly int refreshDelay;
            public readonly int timeLimit;
            /// <summary>
            /// Holds the column's raw text; nothing here parses or checks it.
            /// </summary>
            public readonly string reward;
            public readonly string bossIcon;
            public s_samsara_tower_floor_data(
            
                int id, 
                int requiredLevel, 
                int refreshDelay, 
                int timeLimit, 
                string reward, 
                string bossIcon
            )
            {
                this.id=id;
                this.requiredLevel=requiredLevel;
                this.refreshDelay=refreshDelay;
                this.timeLimit=timeLimit;
                this.reward=reward;
                this.bossIcon=bossIcon;
            }
        }
        private const string tableName = "s_samsara_tower_floor";

        /// <summary>
        /// Shared static cache keyed by id: at most one record per id, filled lazily or in bulk and
        /// emptied by UnLoadAllData.
        /// </summary>
        public static Dictionary<int,s_samsara_tower_floor_data> dataMap=new Dictionary<int, s_samsara_tower_floor_data>();

        public static int GetDataCount()
        {
            // Asks the database for the table's row count; the cache size plays no part.
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return count;
        }

        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            // Counts only the rows matching the parallel column, operator and value arrays.
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName,col,op,value);
            return count;
        }

        /// <summary>
        /// Queries the row with the given id, caches it and returns true; with no such row it
        /// returns false and adds nothing.
        /// </summary>
        private static bool AddData(int idParm)
        {
            // The id becomes text for the filter value array, e.g. 12 becomes "12".
            string _idParm = System.Convert.ToString(idParm);
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},new string[]{"id"},new string[]{"="},new string[]{_idParm}
            );

            // Only one Read is made, so only the first returned row is used.
            if(!reader.Read())
            {
                return false;
            }

            s_samsara_tower_floor_data _data=gen_item(reader);

            // The key is new because the caller, GetDataById, checked ContainsKey just before.
            dataMap.Add(_data.id,_data);
            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        /// <summary>
        /// Returns a cached floor record, reading it from the database the first time an id is
        /// asked for. It logs and returns null for an unknown id and does not remember the miss, so
        /// the next call queries again.
        /// </summary>
        public static s_samsara_tower_floor_data GetDataById(int id)
        {
            if(!dataMap.ContainsKey(id))
            {
                if(!AddData(id))
                {
                    Debuger.Log("this id cant be found: "+id);
                    return null;
                }
               
            }
            return dataMap[id];
        }

        /// <summary>
        /// Collects every row of a query reader in order and caches records whose id is not held
        /// yet, keeping the copy already cached when there is one.
        /// </summary>
        private static List<s_samsara_tower_floor_data> readData(SqliteDataReader reader)
        {
            List<s_samsara_tower_floor_data> _list = new List<s_samsara_tower_floor_data>();

            while (reader.Read())
            {
                s_samsara_tower_floor_data _data= gen_item(reader);
                
                // Guards Add against ids that are already cached or that repeat within one result.
                if(!dataMap.ContainsKey(_data.id))
                {
                    dataMap.Add(_data.id,_data);
                }
                _list.Add(_data);
                
            }
            // Runs after the reader is exhausted, because the reader depends on the shared
            // accessor.
            App.game.dataBaseMgr.staticDBA.Close();
            return _list;
        }

        /// <summary>
        /// Every matching row is returned, including ones already in the cache.
        /// </summary>
        public static List<s_samsara_tower_floor_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},col,op,value
            );
            List<s_samsara_tower_floor_data> _list = readData(reader);


            return _list;


        }

        /// <summary>
        /// Ordering arguments pass straight through to the accessor.
        /// </summary>
        public static List<s_samsara_tower_floor_data> GetDataByQuery(string[] col, string[] op, string[] value,string[] orderItem,string[] orderOp)
        {
            
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},col,op,value,orderItem,orderOp
            );
            List<s_samsara_tower_floor_data> _list = readData(reader);


            return _list;


        }

        /// <summary>
        /// start and count pass straight through to limit the rows returned.
        /// </summary>
        public static List<s_samsara_tower_floor_data> GetDataByQuery(string[] col, string[] op, string[] value,int start,int count)
        {
            
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},col,op,value,start,count
            );
            List<s_samsara_tower_floor_data> _list = readData(reader);


            return _list;


        }

        /// <summary>
        /// Filter, ordering and limits all go to SelectWhere as given.
        /// </summary>
        public static List<s_samsara_tower_floor_data> GetDataByQuery(string[] col, string[] op, string[] value,string[] orderItem,string[] orderOp,int start,int count)
        {
            
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},col,op,value,orderItem,orderOp,start,count
            );
            List<s_samsara_tower_floor_data> _list = readData(reader);


            return _list;


        }


        /// <summary>
        /// Empties the cache, then adds every table row. The clear avoids clashes with earlier
        /// lookups, but a duplicate id within the table makes Add throw.
        /// </summary>
        public static void LoadAllData()
        {
            UnLoadAllData();
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read())
            {

                s_samsara_tower_floor_data _data= gen_item(reader);
                dataMap.Add(_data.id,_data);
            }
            App.game.dataBaseMgr.staticDBA.Close();

        }

        /// <summary>
        /// Looks up each column by name; the four integers use GetInt32 and reward and bossIcon use
        /// GetString.
        /// </summary>
        private static s_samsara_tower_floor_data gen_item(SqliteDataReader dataReader)
        {

        
            int _id1= dataReader.GetInt32(dataReader.GetOrdinal("id"));
            
            int _id2= dataReader.GetInt32(dataReader.GetOrdinal("requiredLevel"));
            
            int _id3= dataReader.GetInt32(dataReader.GetOrdinal("refreshDelay"));
            
            int _id4= dataReader.GetInt32(dataReader.GetOrdinal("timeLimit"));
            
            string _id5= dataReader.GetString(dataReader.GetOrdinal("reward"));
            
            string _id6= dataReader.GetString(dataReader.GetOrdinal("bossIcon"));
            

            s_samsara_tower_floor_data _data=new s_samsara_tower_floor_data(
            _id1,_id2,_id3,_id4,_id5,_id6
            );

            return _data;

        }
       

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }

        

        
    }
}
