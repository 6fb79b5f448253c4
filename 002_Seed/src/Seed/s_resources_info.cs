/*
 * Caches rows of the s_resources_info SQLite table as immutable s_resources_info_data objects in
 * the static dataMap, keyed by the id read from each row. GetDataById answers from the map and, on
 * a miss, has AddData fetch that one row through the shared static accessor. LoadAllData clears
 * the map and refills it from the whole table. The GetDataByQuery overloads forward caller
 * conditions to SelectWhere and hand the reader to readData, which caches rows not yet present.
 * Each row becomes an object through gen_item, while GetDataCount asks the database directly and
 * never reads or fills the map.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;

 namespace Seed
{
	//ResourcesInfoStatic
	internal class s_resources_info
	{
		/// <summary>
		/// Table name used by every count, lookup and query in this class, so it must match the
		/// table in the static database.
		/// </summary>
		private const string tableName="s_resources_info";
		/// <summary>
		/// One table row; its fields are readonly, so an instance never changes after gen_item
		/// builds it and the cached object can be handed to any caller.
		/// </summary>
		public class s_resources_info_data
        {
			///<summary>
			///鏍囪瘑ID
			///</summary>
			public readonly int id;

			///<summary>
			///璧勬簮绫诲瀷锛?1鏃堕棿锛? 2閲戝竵
			///</summary>
			public readonly int type;

			///<summary>
			///璧勬簮ICON
			///</summary>
			public readonly string icon;

			///<summary>
			///璧勬簮绫诲瀷鏂囨湰
			///</summary>
			public readonly int name;

			/// <summary>
			/// Parameter order mirrors the order gen_item reads the columns, so a new column must
			/// be added to both places together.
			/// </summary>
			public s_resources_info_data(int id,int type,string icon,int name)
			{
				this.id=id;
				this.type=type;
				this.icon=icon;
				this.name=name;
			}
		}
		
		//start-1-使用id作为静态数据主键到内存读取一条
		public static Dictionary<int,s_resources_info_data> dataMap = new Dictionary<int, s_resources_info_data>();
		
		///<summary>
		///https://unity3d.com/cn/learn/tutorials/topics/scripting/datapersistence-sql-db
		///https://www.u3dol.com/tutorial/?id=112
		///获取符合当前条件数据数量
		///</summary>
        public static int GetDataCount()
        {
            // Counts rows in the database itself, so the result does not depend on how much of the
            // table dataMap has cached.
            var dataBaseAccessor = App.game.dataBaseMgr.staticDBA;
            var count = dataBaseAccessor.GetRowCount(tableName);
            return count;
        }
        
        ///<summary>
        ///获取符合当前条件数据数量
        ///</summary>
        ///<param name="col">
        ///{"id", "=", "11511003000001"}
        ///</param>
        ///<param name="op">
        ///{"=",">","<"}
        ///</param>]
        ///<param name="value">
        ///{"true", "false"}
        ///</param>
        public static int GetDataCount(string[] col,string[] op, string[] value)
        {
            var dataBaseAccessor = App.game.dataBaseMgr.staticDBA;
            // The three arrays are passed to GetRowCount unchanged, so their meaning and required
            // lengths are set by the accessor.
            var count = dataBaseAccessor.GetRowCount(tableName, col, op, value);
            return count;
        }
        
        ///<summary>
        ///通过Id获取对应静态数据
        ///</summary>
        public static s_resources_info_data GetDataById(int id)
        {
            // Short-circuit order matters: AddData runs only on a cache miss, so a cached id never
            // touches the database. Example: the first GetDataById(7) queries and caches row 7,
            // and a second call returns that same object from dataMap.
            if (!dataMap.ContainsKey(id) && !AddData(id))
            {
                Debuger.Log("this id cant be found: "+ id);
                return null;
            }
            // AddData stores the row under the id read from the row, which matches the requested
            // id because the query filtered on it.
            return dataMap[id];
        }
        
        ///<summary>
        ///线上加载数据
        ///</summary>
        private static bool AddData(int idParm)
        {
            var dataBaseAccessor = App.game.dataBaseMgr.staticDBA;
            // Selects all columns so gen_item can find each field by name; the id is turned into
            // text because condition values are passed as strings.
            var reader = dataBaseAccessor.SelectWhere(tableName, new[]{"*"}, new[]{"id"}, new[]{"="}, new[]{Convert.ToString(idParm)});
	        // Only the first matching row is used; an empty result makes GetDataById log and
	        // return null.
	        if(!reader.Read())
            {
                return false;
            }

            var temp = gen_item(reader);
            // Dictionary.Add throws on an existing key, but the only caller reaches this point
            // after ContainsKey reported the id missing.
            dataMap.Add(temp.id, temp);

			// Close is reached only after a row was found and cached.
			dataBaseAccessor.Close();
            return true;
        }
        
        ///<summary>
        ///[core]
        ///</summary>
        private static List<s_resources_info_data> readData(SqliteDataReader reader)
        {
	        var dataArr = new List<s_resources_info_data>();
            // Each row is turned into a new object even when its id is already cached, so the
            // returned list can hold instances that differ from those in dataMap.
            while(reader.Read())
            {
                s_resources_info_data tempData = gen_item(reader);
                // Skipping existing keys keeps Add from throwing when a query returns an id that
                // GetDataById or an earlier query already loaded.
                if (!dataMap.ContainsKey(tempData.id))
                {
                    dataMap.Add(tempData.id, tempData);	
                }

                dataArr.Add(tempData);
            }

            // Closes the shared accessor once the reader is exhausted; the list is built by then,
            // so callers never need the reader.
            App.game.dataBaseMgr.staticDBA.Close();

            return dataArr;
        }

        ///<summary>
        ///SelectWhere自由查询静态数据
        ///</summary>
        ///<param name="col">条件字段
        ///{"id", "=", "11511003000001"}
        ///</param>
        ///<param name="op">条件操作符
        ///{"=",">","<"}
        ///</param>]
        ///<param name="value">条件值
        ///{"true", "false"}
        ///</param>
        public static List<s_resources_info_data> GetDataByQuery(string[] col,string[] op, string[] value)
        {
            // Besides returning the matches, readData caches them, so later GetDataById calls for
            // these ids skip the database.
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]{"*"}, col, op, value);
            var dataArr = readData(reader);
            return dataArr;
        }

        /// <summary>
        /// Same as the basic query, plus orderItem and orderOp forwarded to SelectWhere to order
        /// the matching rows.
        /// </summary>
        public static List<s_resources_info_data> GetDataByQuery(string[] col,string[] op, string[] value, 
	        string[] orderItem, string[] orderOp)
        {
	        var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]{"*"}, col, op, 
		        value, orderItem, orderOp);
            var dataArr = readData(reader);
            return dataArr;
        }
        
        /// <summary>
        /// Same as the basic query, plus start and count forwarded to SelectWhere to limit which
        /// matching rows come back.
        /// </summary>
        public static List<s_resources_info_data> GetDataByQuery(string[] col,string[] op, string[] value, 
	        int start, int count)
        {
	        var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]{"*"}, col, op, 
		        value, start, count);
            var dataArr = readData(reader);
            return dataArr;
        }

        /// <summary>
        /// Combines the ordering and the start/count limit in a single SelectWhere call.
        /// </summary>
        public static List<s_resources_info_data> GetDataByQuery(string[] col,string[] op, string[] value, 
	        string[] orderItem, string[] orderOp, int start, int count)
        {
	        var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]{"*"}, col, op, 
		        value, orderItem, orderOp, start, count);
            var dataArr = readData(reader);
            return dataArr;
        }

		
		public static void LoadAllData()
		{
			// Clearing first means rows cached earlier by GetDataById or queries cannot collide
			// with the Add calls below.
			UnLoadAllData();
			
            var reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read())
			{
				s_resources_info_data temp = gen_item(reader);
				// Plain Add: two rows with the same id in the table throw ArgumentException and
				// end the load partway.
				dataMap.Add(temp.id, temp);
			}

			App.game.dataBaseMgr.staticDBA.Close();
		}


        /// <summary>
        /// Builds one object from the reader's current row, finding each column by name, so the
        /// column order in the table does not matter.
        /// </summary>
        private static s_resources_info_data gen_item(SqliteDataReader dataReader)
        {
            
            int _id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int _type = dataReader.GetInt32(dataReader.GetOrdinal("type"));
            // icon is the only text column here and is read with GetString; the other three are
            // read as integers.
            string _icon = dataReader.GetString(dataReader.GetOrdinal("icon"));
            int _name = dataReader.GetInt32(dataReader.GetOrdinal("name"));
            
            //自动生成反序列化结束
            s_resources_info_data tempData = new s_resources_info_data(_id,_type,_icon,_name);
            return tempData;
        }
		
		public static void UnLoadAllData()
		{
			// Empties only the cache; objects already returned stay usable because they are
			// immutable.
			dataMap.Clear();
		}
		//end-1
	}
}
