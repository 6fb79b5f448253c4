/*
 * Caches rows of the s_scene_list SQLite table, each an id with scene and sound strings, as
 * read-only records in a static dictionary keyed by id. GetDataById fetches a single row the first
 * time an id is requested. LoadAllData clears and reloads the whole table, and the GetDataByQuery
 * overloads return filtered rows while caching ids not seen before. All reading goes through
 * gen_item and ends with a Close on the shared database accessor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
namespace Seed{
    class s_scene_list
    {
        /// <summary>
        /// Immutable record; scene and sound are stored as read, with no parsing.
        /// </summary>
        public class s_scene_list_data
        {
            public readonly int id;
            public readonly string scene;
            public readonly string sound;
            public s_scene_list_data(
            
                int id, 
                string scene, 
                string sound
            )
            {
                this.id=id;
                this.scene=scene;
                this.sound=sound;
            }
        }
        private const string tableName = "s_scene_list";

        /// <summary>
        /// Shared static cache with one record per id, emptied by UnLoadAllData.
        /// </summary>
        public static Dictionary<int,s_scene_list_data> dataMap=new Dictionary<int, s_scene_list_data>();

        public static int GetDataCount()
        {
            // Counts table rows in the database, not cached records.
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return count;
        }

        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            // Counts rows matching the parallel filter arrays.
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName,col,op,value);
            return count;
        }

        /// <summary>
        /// Looks up the row with this id, adds it to the cache and returns true, or returns false
        /// when none exists.
        /// </summary>
        private static bool AddData(int idParm)
        {
            // The id is passed as text, e.g. 3 becomes "3".
            string _idParm = System.Convert.ToString(idParm);
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},new string[]{"id"},new string[]{"="},new string[]{_idParm}
            );

            if(!reader.Read())
            {
                return false;
            }

            s_scene_list_data _data=gen_item(reader);

            // This key cannot already exist, because GetDataById calls this only after a failed
            // ContainsKey.
            dataMap.Add(_data.id,_data);
            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        /// <summary>
        /// Returns the cached record or loads it on first use. An unknown id is logged, yields null
        /// and is retried against the database on every later call.
        /// </summary>
        public static s_scene_list_data GetDataById(int id)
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
        /// Reads all rows of a query in order, caching ids not yet held, and returns them all.
        /// </summary>
        private static List<s_scene_list_data> readData(SqliteDataReader reader)
        {
            List<s_scene_list_data> _list = new List<s_scene_list_data>();

            while (reader.Read())
            {
                s_scene_list_data _data= gen_item(reader);
                
                // Keeps the first cached record for an id and avoids Add throwing on repeats.
                if(!dataMap.ContainsKey(_data.id))
                {
                    dataMap.Add(_data.id,_data);
                }
                _list.Add(_data);
                
            }
            // Closing waits until every row has been read from the accessor's reader.
            App.game.dataBaseMgr.staticDBA.Close();
            return _list;
        }

        /// <summary>
        /// All rows matching the filter come back, cached or not.
        /// </summary>
        public static List<s_scene_list_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},col,op,value
            );
            List<s_scene_list_data> _list = readData(reader);


            return _list;


        }

        /// <summary>
        /// orderItem and orderOp are passed through to sort the rows.
        /// </summary>
        public static List<s_scene_list_data> GetDataByQuery(string[] col, string[] op, string[] value,string[] orderItem,string[] orderOp)
        {
            
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},col,op,value,orderItem,orderOp
            );
            List<s_scene_list_data> _list = readData(reader);


            return _list;


        }

        /// <summary>
        /// start and count are passed through to limit the rows.
        /// </summary>
        public static List<s_scene_list_data> GetDataByQuery(string[] col, string[] op, string[] value,int start,int count)
        {
            
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},col,op,value,start,count
            );
            List<s_scene_list_data> _list = readData(reader);


            return _list;


        }

        /// <summary>
        /// Combines filter, sort and limits in one query.
        /// </summary>
        public static List<s_scene_list_data> GetDataByQuery(string[] col, string[] op, string[] value,string[] orderItem,string[] orderOp,int start,int count)
        {
            
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},col,op,value,orderItem,orderOp,start,count
            );
            List<s_scene_list_data> _list = readData(reader);


            return _list;


        }


        /// <summary>
        /// Resets the cache and reloads the full table; duplicate ids in the table make Add throw
        /// partway through.
        /// </summary>
        public static void LoadAllData()
        {
            UnLoadAllData();
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read())
            {

                s_scene_list_data _data= gen_item(reader);
                dataMap.Add(_data.id,_data);
            }
            App.game.dataBaseMgr.staticDBA.Close();

        }

        /// <summary>
        /// Reads id, scene and sound by column name and passes them to the constructor in that
        /// order.
        /// </summary>
        private static s_scene_list_data gen_item(SqliteDataReader dataReader)
        {

        
            int _id1= dataReader.GetInt32(dataReader.GetOrdinal("id"));
            
            string _id2= dataReader.GetString(dataReader.GetOrdinal("scene"));
            
            string _id5= dataReader.GetString(dataReader.GetOrdinal("sound"));
            

            s_scene_list_data _data=new s_scene_list_data(
            _id1,_id2,_id5
            );

            return _data;

        }
       

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }

        

        
    }
}
