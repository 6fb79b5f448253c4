/*
 * Loads rows of the s_role_skill_up_info SQLite table into immutable records of integer columns
 * and caches them by id in the static dataMap. A lookup by id reads one row on a cache miss. A
 * full load replaces the cache with the whole table, and the filtered queries return matching rows
 * while caching the ones not held yet. Every path builds records with gen_item and closes the
 * shared database accessor once the reader is used up.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
namespace Seed{
    class s_role_skill_up_info
    {
        /// <summary>
        /// Read-only row record with five integer fields, set once in the constructor.
        /// </summary>
        public class s_role_skill_up_info_data
        {
            public readonly int id;
            public readonly int indexId;
            public readonly int level;
            public readonly int num;
            public readonly int fighting;
            public s_role_skill_up_info_data(
            
                int id, 
                int indexId, 
                int level, 
                int num, 
                int fighting
            )
            {
                this.id=id;
                this.indexId=indexId;
                this.level=level;
                this.num=num;
                this.fighting=fighting;
            }
        }
        private const string tableName = "s_role_skill_up_info";

        /// <summary>
        /// Static cache keyed by id and shared by all callers; entries leave it only through
        /// UnLoadAllData, which LoadAllData also calls first.
        /// </summary>
        public static Dictionary<int,s_role_skill_up_info_data> dataMap=new Dictionary<int, s_role_skill_up_info_data>();

        public static int GetDataCount()
        {
            // Counted in the database, so rows that were never cached are included.
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return count;
        }

        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            // Filter arrays are handed through as parallel column, operator and value lists.
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName,col,op,value);
            return count;
        }

        /// <summary>
        /// Loads one row by id into the cache and reports whether it existed. The accessor is
        /// closed on both the found and the not-found path.
        /// </summary>
        private static bool AddData(int idParm)
        {
            string _idParm = System.Convert.ToString(idParm);
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},new string[]{"id"},new string[]{"="},new string[]{_idParm}
            );

            // When no row carries the id, the method returns false without touching dataMap.
            if(!reader.Read())
            {
                App.game.dataBaseMgr.staticDBA.Close();
                return false;
            }

            s_role_skill_up_info_data _data=gen_item(reader);

            // No duplicate-key error arises here because GetDataById calls this only after
            // ContainsKey returned false.
            dataMap.Add(_data.id,_data);
            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        /// <summary>
        /// Cache-first lookup: a hit returns the cached record, a miss reads the row once and
        /// caches it, and an unknown id logs a message and returns null. For example, asking for id
        /// 7 twice reads the database once if the row exists, but reads it on every call if it does
        /// not.
        /// </summary>
        public static s_role_skill_up_info_data GetDataById(int id)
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
        /// Shared by all four GetDataByQuery overloads: reads every row into a list and caches each
        /// id that is new.
        /// </summary>
        private static List<s_role_skill_up_info_data> readData(SqliteDataReader reader)
        {
            List<s_role_skill_up_info_data> _list = new List<s_role_skill_up_info_data>();

            while (reader.Read())
            {
                s_role_skill_up_info_data _data= gen_item(reader);
                
                // The first copy cached for an id is kept; later rows with that id still appear in
                // the returned list.
                if(!dataMap.ContainsKey(_data.id))
                {
                    dataMap.Add(_data.id,_data);
                }
                _list.Add(_data);
                
            }
            // Closed only after the last Read, since the reader was obtained from this shared
            // accessor.
            App.game.dataBaseMgr.staticDBA.Close();
            return _list;
        }

        public static List<s_role_skill_up_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},col,op,value
            );
            List<s_role_skill_up_info_data> _list = readData(reader);


            return _list;


        }

        /// <summary>
        /// Adds ordering columns and directions, passed through to the accessor as given.
        /// </summary>
        public static List<s_role_skill_up_info_data> GetDataByQuery(string[] col, string[] op, string[] value,string[] orderItem,string[] orderOp)
        {
            
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},col,op,value,orderItem,orderOp
            );
            List<s_role_skill_up_info_data> _list = readData(reader);


            return _list;


        }

        /// <summary>
        /// start and count are passed through to page the matching rows.
        /// </summary>
        public static List<s_role_skill_up_info_data> GetDataByQuery(string[] col, string[] op, string[] value,int start,int count)
        {
            
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},col,op,value,start,count
            );
            List<s_role_skill_up_info_data> _list = readData(reader);


            return _list;


        }

        /// <summary>
        /// Filter, ordering and paging together; every argument goes to SelectWhere unchanged.
        /// </summary>
        public static List<s_role_skill_up_info_data> GetDataByQuery(string[] col, string[] op, string[] value,string[] orderItem,string[] orderOp,int start,int count)
        {
            
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},col,op,value,orderItem,orderOp,start,count
            );
            List<s_role_skill_up_info_data> _list = readData(reader);


            return _list;


        }


        /// <summary>
        /// Clears the cache, then reads the whole table. A repeated id in the table makes Add throw
        /// and leaves the cache only partly filled.
        /// </summary>
        public static void LoadAllData()
        {
            UnLoadAllData();
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read())
            {

                s_role_skill_up_info_data _data= gen_item(reader);
                dataMap.Add(_data.id,_data);
            }
            App.game.dataBaseMgr.staticDBA.Close();

        }

        /// <summary>
        /// Each column is found by name, so reordering table columns has no effect, while renaming
        /// one breaks GetOrdinal.
        /// </summary>
        private static s_role_skill_up_info_data gen_item(SqliteDataReader dataReader)
        {

        
            int _id1= dataReader.GetInt32(dataReader.GetOrdinal("id"));
            
            int _id2= dataReader.GetInt32(dataReader.GetOrdinal("indexId"));
            
            int _id3= dataReader.GetInt32(dataReader.GetOrdinal("level"));
            
            int _id4= dataReader.GetInt32(dataReader.GetOrdinal("num"));
            
            int _id5= dataReader.GetInt32(dataReader.GetOrdinal("fighting"));
            

            s_role_skill_up_info_data _data=new s_role_skill_up_info_data(
            _id1,_id2,_id3,_id4,_id5
            );

            return _data;

        }
       

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }

        

        
    }
}
