/*
 * Caches rows of the s_role_skill_effect_info SQLite table as immutable records keyed by their id
 * column. GetDataById fills the shared static dataMap lazily, one row per miss. LoadAllData
 * replaces the cache with the whole table, and the GetDataByQuery overloads add any returned rows
 * that are not cached yet. Every reading path turns rows into records through gen_item and then
 * calls Close on the shared static database accessor. GetDataCount asks the database directly and
 * never looks at the cache.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
namespace Seed{
    class s_role_skill_effect_info
    {
        /// <summary>
        /// Read-only record for one table row: every field is readonly and set once by the
        /// constructor, so one cached instance can be handed to every caller.
        /// </summary>
        public class s_role_skill_effect_info_data
        {
            public readonly int id;
            public readonly int type;
            public readonly int durationTime;
            public readonly int intervalTime;
            public readonly int properties;
            public readonly int propertiesValuePercent;
            public readonly int levelUp;
            /// <summary>
            /// The only floating-point column; gen_item reads it with GetFloat while every other
            /// column goes through GetInt32.
            /// </summary>
            public readonly float doDamageRatio;
            public readonly int effectId;
            public s_role_skill_effect_info_data(
            
                int id, 
                int type, 
                int durationTime, 
                int intervalTime, 
                int properties, 
                int propertiesValuePercent, 
                int levelUp, 
                float doDamageRatio, 
                int effectId
            )
            {
                this.id=id;
                this.type=type;
                this.durationTime=durationTime;
                this.intervalTime=intervalTime;
                this.properties=properties;
                this.propertiesValuePercent=propertiesValuePercent;
                this.levelUp=levelUp;
                this.doDamageRatio=doDamageRatio;
                this.effectId=effectId;
            }
        }
        private const string tableName = "s_role_skill_effect_info";

        /// <summary>
        /// Process-wide cache keyed by each row's id, holding one record per id. AddData, readData
        /// and LoadAllData fill it, and UnLoadAllData empties it.
        /// </summary>
        public static Dictionary<int,s_role_skill_effect_info_data> dataMap=new Dictionary<int, s_role_skill_effect_info_data>();

        public static int GetDataCount()
        {
            // Counts rows in the database table rather than entries in dataMap, so the two can
            // differ until LoadAllData has run.
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return count;
        }

        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            // The three arrays go unchanged to the accessor as the filter's column names,
            // operators and values, and are matched there by position.
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName,col,op,value);
            return count;
        }

        /// <summary>
        /// Fetches the row whose id equals idParm and caches it, returning false and leaving
        /// dataMap untouched when the query yields no row.
        /// </summary>
        private static bool AddData(int idParm)
        {
            // The filter takes string arrays, so the id is passed as its decimal text; for example
            // 42 becomes "42".
            string _idParm = System.Convert.ToString(idParm);
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},new string[]{"id"},new string[]{"="},new string[]{_idParm}
            );

            // Only the first row is read; any further rows the reader holds are ignored.
            if(!reader.Read())
            {
                return false;
            }

            s_role_skill_effect_info_data _data=gen_item(reader);

            // Dictionary.Add throws on an existing key, but GetDataById calls this only after
            // ContainsKey returned false, so the key is new here.
            dataMap.Add(_data.id,_data);
            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        /// <summary>
        /// Returns the cached record, loading it from the database on the first request. When no
        /// row has that id it logs and returns null, so callers must check for null. A missing id
        /// is not cached, so each later call for it queries the database again.
        /// </summary>
        public static s_role_skill_effect_info_data GetDataById(int id)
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
        /// Drains a query reader into a list in row order and caches any record whose id is not
        /// held yet. An already cached record is kept, but the freshly read copy still goes into
        /// the list.
        /// </summary>
        private static List<s_role_skill_effect_info_data> readData(SqliteDataReader reader)
        {
            List<s_role_skill_effect_info_data> _list = new List<s_role_skill_effect_info_data>();

            while (reader.Read())
            {
                s_role_skill_effect_info_data _data= gen_item(reader);
                
                // Without this check Dictionary.Add would throw when a query returns an id that is
                // already cached, or the same id twice.
                if(!dataMap.ContainsKey(_data.id))
                {
                    dataMap.Add(_data.id,_data);
                }
                _list.Add(_data);
                
            }
            // Close comes after the loop because the reader was handed out by this same accessor
            // and must be fully read first.
            App.game.dataBaseMgr.staticDBA.Close();
            return _list;
        }

        /// <summary>
        /// Returns every matching row, whether or not it was cached before; the list is empty when
        /// nothing matches.
        /// </summary>
        public static List<s_role_skill_effect_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},col,op,value
            );
            List<s_role_skill_effect_info_data> _list = readData(reader);


            return _list;


        }

        /// <summary>
        /// Same as the three-array query, plus orderItem and orderOp passed through to set the row
        /// order.
        /// </summary>
        public static List<s_role_skill_effect_info_data> GetDataByQuery(string[] col, string[] op, string[] value,string[] orderItem,string[] orderOp)
        {
            
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},col,op,value,orderItem,orderOp
            );
            List<s_role_skill_effect_info_data> _list = readData(reader);


            return _list;


        }

        /// <summary>
        /// Passes start and count through to limit which of the matching rows come back.
        /// </summary>
        public static List<s_role_skill_effect_info_data> GetDataByQuery(string[] col, string[] op, string[] value,int start,int count)
        {
            
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},col,op,value,start,count
            );
            List<s_role_skill_effect_info_data> _list = readData(reader);


            return _list;


        }

        /// <summary>
        /// Combines the filter, ordering and start/count arguments of the other overloads in one
        /// call.
        /// </summary>
        public static List<s_role_skill_effect_info_data> GetDataByQuery(string[] col, string[] op, string[] value,string[] orderItem,string[] orderOp,int start,int count)
        {
            
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(
            tableName,new string[]{"*"},col,op,value,orderItem,orderOp,start,count
            );
            List<s_role_skill_effect_info_data> _list = readData(reader);


            return _list;


        }


        /// <summary>
        /// Rebuilds the cache from the full table. Clearing first keeps Add from colliding with
        /// earlier lookups, but two rows sharing an id would still make Add throw an
        /// ArgumentException partway through the load.
        /// </summary>
        public static void LoadAllData()
        {
            UnLoadAllData();
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read())
            {

                s_role_skill_effect_info_data _data= gen_item(reader);
                dataMap.Add(_data.id,_data);
            }
            App.game.dataBaseMgr.staticDBA.Close();

        }

        /// <summary>
        /// Maps the reader's current row to a record by looking up each column by name with
        /// GetOrdinal. The table's column order does not matter, but every named column must exist.
        /// </summary>
        private static s_role_skill_effect_info_data gen_item(SqliteDataReader dataReader)
        {

        
            int _id1= dataReader.GetInt32(dataReader.GetOrdinal("id"));
            
            int _id2= dataReader.GetInt32(dataReader.GetOrdinal("type"));
            
            int _id3= dataReader.GetInt32(dataReader.GetOrdinal("durationTime"));
            
            int _id4= dataReader.GetInt32(dataReader.GetOrdinal("intervalTime"));
            
            int _id5= dataReader.GetInt32(dataReader.GetOrdinal("properties"));
            
            int _id6= dataReader.GetInt32(dataReader.GetOrdinal("propertiesValuePercent"));
            
            int _id7= dataReader.GetInt32(dataReader.GetOrdinal("levelUp"));
            
            float _id8= dataReader.GetFloat(dataReader.GetOrdinal("doDamageRatio"));
            
            int _id9= dataReader.GetInt32(dataReader.GetOrdinal("effectId"));
            

            s_role_skill_effect_info_data _data=new s_role_skill_effect_info_data(
            _id1,_id2,_id3,_id4,_id5,_id6,_id7,_id8,_id9
            );

            return _data;

        }
       

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }

        

        
    }
}
