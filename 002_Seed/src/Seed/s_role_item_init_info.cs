/*
 * Loads rows of the s_role_item_init_info table, one object per row holding career, type and a
 * numeric value for each of seven equipment slots, into a static dataMap keyed by row id.
 * GetDataById looks in the map first and, if the id is absent, calls AddData to fetch and cache
 * that one row through the shared static accessor. LoadAllData swaps the cache for the full table,
 * and the GetDataByQuery overloads run filtered, ordered or limited selects whose results pass
 * through readData and are cached when new. Row values reach objects only through gen_item, and
 * GetDataCount reads counts from the database without using the map.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;

 namespace Seed
{
	//ActorInitItemStatic
	internal class s_role_item_init_info
	{
		/// <summary>
		/// Every database call in this class targets this table name.
		/// </summary>
		private const string tableName="s_role_item_init_info";
		/// <summary>
		/// One immutable row: all nine values are readonly ints set once by the constructor.
		/// </summary>
		public class s_role_item_init_info_data
        {
			///<summary>
			///自增主键
			///</summary>
			public readonly int id;

			///<summary>
			///角色职业
			///</summary>
			public readonly int career;

			///<summary>
			///初始化装备 type
			///</summary>
			public readonly int type;

			///<summary>
			///武器
			///</summary>
			public readonly int weapon;

			///<summary>
			///戒指
			///</summary>
			public readonly int ring;

			///<summary>
			///头盔
			///</summary>
			public readonly int head;

			///<summary>
			///衣服
			///</summary>
			public readonly int chest;

			///<summary>
			///鞋子
			///</summary>
			public readonly int shoes;

			///<summary>
			///项链
			///</summary>
			public readonly int necklace;

			/// <summary>
			/// The nine parameters are filled positionally by gen_item, so their order here and
			/// there must agree.
			/// </summary>
			public s_role_item_init_info_data(int id,int career,int type,int weapon,int ring,int head,int chest,int shoes,int necklace)
			{
				this.id=id;
				this.career=career;
				this.type=type;
				this.weapon=weapon;
				this.ring=ring;
				this.head=head;
				this.chest=chest;
				this.shoes=shoes;
				this.necklace=necklace;
			}
		}
		
		//start-1-使用id作为静态数据主键到内存读取一条
		public static Dictionary<int,s_role_item_init_info_data> dataMap = new Dictionary<int, s_role_item_init_info_data>();
		
		///<summary>
		///https://unity3d.com/cn/learn/tutorials/topics/scripting/datapersistence-sql-db
		///https://www.u3dol.com/tutorial/?id=112
		///获取符合当前条件数据数量
		///</summary>
        public static int GetDataCount()
        {
            // Queries the row count from the database; cached entries play no part.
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
            // Counts only rows matching the forwarded conditions; the arrays go to GetRowCount
            // unchanged.
            var count = dataBaseAccessor.GetRowCount(tableName, col, op, value);
            return count;
        }
        
        ///<summary>
        ///通过Id获取对应静态数据
        ///</summary>
        public static s_role_item_init_info_data GetDataById(int id)
        {
            // The cache is checked before the database: for a cached id AddData never runs, and
            // for an unknown id both checks fail and null is returned.
            if (!dataMap.ContainsKey(id) && !AddData(id))
            {
                Debuger.Log("this id cant be found: "+ id);
                // Null is the not-found signal, so a caller reading slot values must handle it.
                return null;
            }
            // At this point the id is present in dataMap, either from before or from the AddData
            // call just made.
            return dataMap[id];
        }
        
        ///<summary>
        ///线上加载数据
        ///</summary>
        private static bool AddData(int idParm)
        {
            var dataBaseAccessor = App.game.dataBaseMgr.staticDBA;
            // A one-condition select on id, the same array shape GetDataByQuery takes, for example
            // new[]{"career"}, new[]{"="}, new[]{"2"} to filter on career instead.
            var reader = dataBaseAccessor.SelectWhere(tableName, new[]{"*"}, new[]{"id"}, new[]{"="}, new[]{Convert.ToString(idParm)});
	        // No row means the id is not in the table; AddData returns false and nothing is
	        // cached.
	        if(!reader.Read())
            {
                return false;
            }

            var temp = gen_item(reader);
            // Stored under the id taken from the row, which equals idParm because the select
            // filtered on it.
            dataMap.Add(temp.id, temp);

			// Closes the shared accessor after the found row is cached.
			dataBaseAccessor.Close();
            return true;
        }
        
        ///<summary>
        ///[core]
        ///</summary>
        private static List<s_role_item_init_info_data> readData(SqliteDataReader reader)
        {
	        var dataArr = new List<s_role_item_init_info_data>();
            // Consumes all rows the select produced; zero rows give an empty list.
            while(reader.Read())
            {
                s_role_item_init_info_data tempData = gen_item(reader);
                // Rows whose id is already cached are not re-added, which avoids the exception Add
                // would raise and keeps the earlier instance in dataMap.
                if (!dataMap.ContainsKey(tempData.id))
                {
                    dataMap.Add(tempData.id, tempData);	
                }

                // Added whether or not the id was cached, so the list reflects the full query
                // result.
                dataArr.Add(tempData);
            }

            // The reader is fully consumed by now, so the accessor is closed before returning the
            // list.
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
        public static List<s_role_item_init_info_data> GetDataByQuery(string[] col,string[] op, string[] value)
        {
            // Selects all columns because gen_item reads all nine by name.
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]{"*"}, col, op, value);
            var dataArr = readData(reader);
            return dataArr;
        }

        /// <summary>
        /// Extends the basic query with orderItem and orderOp, forwarded to SelectWhere.
        /// </summary>
        public static List<s_role_item_init_info_data> GetDataByQuery(string[] col,string[] op, string[] value, 
	        string[] orderItem, string[] orderOp)
        {
	        var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]{"*"}, col, op, 
		        value, orderItem, orderOp);
            var dataArr = readData(reader);
            return dataArr;
        }
        
        /// <summary>
        /// Extends the basic query with start and count, forwarded to SelectWhere to return part of
        /// the matches.
        /// </summary>
        public static List<s_role_item_init_info_data> GetDataByQuery(string[] col,string[] op, string[] value, 
	        int start, int count)
        {
	        var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]{"*"}, col, op, 
		        value, start, count);
            var dataArr = readData(reader);
            return dataArr;
        }

        /// <summary>
        /// Forwards both ordering and the start/count limit.
        /// </summary>
        public static List<s_role_item_init_info_data> GetDataByQuery(string[] col,string[] op, string[] value, 
	        string[] orderItem, string[] orderOp, int start, int count)
        {
	        var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]{"*"}, col, op, 
		        value, orderItem, orderOp, start, count);
            var dataArr = readData(reader);
            return dataArr;
        }

		
		public static void LoadAllData()
		{
			// Clears the map before refilling, so Add below cannot collide with entries cached by
			// earlier lookups or queries.
			UnLoadAllData();
			
            // Streams the complete table through the reader.
            var reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read())
			{
				s_role_item_init_info_data temp = gen_item(reader);
				// If two rows share an id, this Add throws ArgumentException and the rest of the
				// table is not loaded.
				dataMap.Add(temp.id, temp);
			}

			// Closes the accessor after the last row is cached.
			App.game.dataBaseMgr.staticDBA.Close();
		}


        /// <summary>
        /// Maps the reader's current row to an object by column name, so it works with any reader
        /// whose select includes these nine columns.
        /// </summary>
        private static s_role_item_init_info_data gen_item(SqliteDataReader dataReader)
        {
            
            // All nine columns are read with GetInt32, matching the int fields of the data class.
            int _id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int _career = dataReader.GetInt32(dataReader.GetOrdinal("career"));
            int _type = dataReader.GetInt32(dataReader.GetOrdinal("type"));
            int _weapon = dataReader.GetInt32(dataReader.GetOrdinal("weapon"));
            int _ring = dataReader.GetInt32(dataReader.GetOrdinal("ring"));
            int _head = dataReader.GetInt32(dataReader.GetOrdinal("head"));
            int _chest = dataReader.GetInt32(dataReader.GetOrdinal("chest"));
            int _shoes = dataReader.GetInt32(dataReader.GetOrdinal("shoes"));
            int _necklace = dataReader.GetInt32(dataReader.GetOrdinal("necklace"));
            
            //自动生成反序列化结束
            s_role_item_init_info_data tempData = new s_role_item_init_info_data(_id,_career,_type,_weapon,_ring,_head,_chest,_shoes,_necklace);
            return tempData;
        }
		
		/// <summary>
		/// Drops every cached row; later lookups reload from the database on demand.
		/// </summary>
		public static void UnLoadAllData()
		{
			dataMap.Clear();
		}
		//end-1
	}
}
