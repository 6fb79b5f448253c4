/*
 * Caches rows of the s_scene_info SQLite table, each an integer id with an info string, as
 * immutable records in a static dictionary keyed by id. GetDataById reads one row on a cache miss,
 * and LoadAllData reloads the whole table after clearing the cache. The GetDataByQuery overloads
 * pass filter, order and range arguments to the database accessor and cache any new ids they
 * return. Every path closes the shared accessor after reading through gen_item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
namespace Seed{
    class s_scene_info
    {
        /// <summary>
        /// Read-only pair of id and info text, fixed at construction.
        /// </summary>
        public class s_scene_info_data
        {
            public readonly int id;
            public readonly string info;
            public s_scene_info_data(
            
                int id, 
                string info
            )
            {
                this.id=id;
                this.info=info;
            }
        }
        private const string tableName = "s_scene_info";

        /// <summary>
        /// Static cache keyed by id and shared process-wide; UnLoadAllData empties it.
        /// </summary>
        public static Dictionary<int,s_scene_info_data> dataMap=new Dictionary<int, s_scene_info_data>();

        public static int GetDataCount()
        {
            // Table row count from the database, independent of what is cached.
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return count;
        }

        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName,col,op,value);
            return count;
        }

        /// <summary>
        /// Reads the row for idParm into the cache; returns false when the query has no row.
        /// </summary>
        private static bool AddData(int idParm)
        {
            // Converted to decimal text because SelectWhere takes string values.
            string _idParm = System.Convert.ToString(idParm);
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},new string[]{"id"},new string[]{"="},new string[]{_idParm}
            );

            if(!reader.Read())
            {
                return false;
            }

            s_scene_info_data _data=gen_item(reader);

            // GetDataById checked ContainsKey first, so this Add meets no existing key.
            dataMap.Add(_data.id,_data);
            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        /// <summary>
        /// Lazy lookup: reads the database only on a cache miss. For an unknown id it logs and
        /// returns null without caching the miss, so repeated calls query again.
        /// </summary>
        public static s_scene_info_data GetDataById(int id)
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
        /// Turns every remaining reader row into a record, returns them in order and caches any id
        /// not yet present.
        /// </summary>
        private static List<s_scene_info_data> readData(SqliteDataReader reader)
        {
            List<s_scene_info_data> _list = new List<s_scene_info_data>();

            while (reader.Read())
            {
                s_scene_info_data _data= gen_item(reader);
                
                // An id already cached keeps its existing record, so Add never sees a duplicate
                // here.
                if(!dataMap.ContainsKey(_data.id))
                {
                    dataMap.Add(_data.id,_data);
                }
                _list.Add(_data);
                
            }
            // Reader rows are all consumed before the shared accessor is closed.
            App.game.dataBaseMgr.staticDBA.Close();
            return _list;
        }

        /// <summary>
        /// Returns all matching rows; an empty list means no match.
        /// </summary>
        public static List<s_scene_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},col,op,value
            );
            List<s_scene_info_data> _list = readData(reader);


            return _list;


        }

        /// <summary>
        /// Orders the result using orderItem and orderOp as given.
        /// </summary>
        public static List<s_scene_info_data> GetDataByQuery(string[] col, string[] op, string[] value,string[] orderItem,string[] orderOp)
        {
            
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},col,op,value,orderItem,orderOp
            );
            List<s_scene_info_data> _list = readData(reader);


            return _list;


        }

        /// <summary>
        /// Limits the result with start and count.
        /// </summary>
        public static List<s_scene_info_data> GetDataByQuery(string[] col, string[] op, string[] value,int start,int count)
        {
            
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},col,op,value,start,count
            );
            List<s_scene_info_data> _list = readData(reader);


            return _list;


        }

        /// <summary>
        /// Applies filter, order and limits in one query.
        /// </summary>
        public static List<s_scene_info_data> GetDataByQuery(string[] col, string[] op, string[] value,string[] orderItem,string[] orderOp,int start,int count)
        {
            
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},col,op,value,orderItem,orderOp,start,count
            );
            List<s_scene_info_data> _list = readData(reader);


            return _list;


        }


        /// <summary>
        /// Clears then refills the cache from the whole table; a repeated id in the table makes Add
        /// throw.
        /// </summary>
        public static void LoadAllData()
        {
            UnLoadAllData();
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read())
            {

                s_scene_info_data _data= gen_item(reader);
                dataMap.Add(_data.id,_data);
            }
            App.game.dataBaseMgr.staticDBA.Close();

        }

        /// <summary>
        /// Columns are found by name, so their position in the table does not matter.
        /// </summary>
        private static s_scene_info_data gen_item(SqliteDataReader dataReader)
        {

        
            int _id1= dataReader.GetInt32(dataReader.GetOrdinal("id"));
            
            string _id2= dataReader.GetString(dataReader.GetOrdinal("info"));
            

            s_scene_info_data _data=new s_scene_info_data(
            _id1,_id2
            );

            return _data;

        }
       

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }

        

        
    }
}
