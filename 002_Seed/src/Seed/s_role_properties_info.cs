/*
 * Maps rows of the s_role_properties_info table to immutable s_role_properties_info_data objects
 * and caches them in the static dataMap under each row's id. Single lookups fill the cache lazily:
 * GetDataById tries the map, then AddData selects the one row and stores it. LoadAllData clears
 * the map and caches the entire table, and the GetDataByQuery overloads select with conditions,
 * ordering or a start/count limit, returning all matches while readData caches only unseen ids.
 * gen_item is the one place a row becomes an object, and GetDataCount answers from the database
 * alone.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;

 namespace Seed
{
	//ActorPropertyInfoStatic
	internal class s_role_properties_info
	{
		/// <summary>
		/// Table targeted by every count, select and full read in this class.
		/// </summary>
		private const string tableName="s_role_properties_info";
		/// <summary>
		/// Immutable row with six integer values and one string, dropPacket, all set once by the
		/// constructor.
		/// </summary>
		public class s_role_properties_info_data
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
			///角色升级
			///</summary>
			public readonly int level;

			///<summary>
			///角色移动速度
			///</summary>
			public readonly int movementSpeed;

			///<summary>
			///暴击伤害
			///</summary>
			public readonly int criticalStrikeHurt;

			///<summary>
			///战斗掉落
			///</summary>
			public readonly string dropPacket;

			///<summary>
			///怪物战力
			///</summary>
			public readonly int fighting;

			/// <summary>
			/// Positional parameters: the gen_item call passes them in this exact order, so both
			/// sides change together.
			/// </summary>
			public s_role_properties_info_data(int id,int career,int level,int movementSpeed,int criticalStrikeHurt,string dropPacket,int fighting)
			{
				this.id=id;
				this.career=career;
				this.level=level;
				this.movementSpeed=movementSpeed;
				this.criticalStrikeHurt=criticalStrikeHurt;
				this.dropPacket=dropPacket;
				this.fighting=fighting;
			}
		}
		
		//start-1-使用id作为静态数据主键到内存读取一条
		public static Dictionary<int,s_role_properties_info_data> dataMap = new Dictionary<int, s_role_properties_info_data>();
		
		///<summary>
		///https://unity3d.com/cn/learn/tutorials/topics/scripting/datapersistence-sql-db
		///https://www.u3dol.com/tutorial/?id=112
		///获取符合当前条件数据数量
		///</summary>
        public static int GetDataCount()
        {
            // Returns the database row count, independent of how many rows are cached.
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
            // The condition arrays are forwarded as-is to GetRowCount.
            var count = dataBaseAccessor.GetRowCount(tableName, col, op, value);
            return count;
        }
        
        ///<summary>
        ///通过Id获取对应静态数据
        ///</summary>
        public static s_role_properties_info_data GetDataById(int id)
        {
            // Only a cache miss reaches AddData; an id missing from both the map and the table
            // takes the null path.
            if (!dataMap.ContainsKey(id) && !AddData(id))
            {
                // Logs the missing id; the null return is the only signal the caller gets.
                Debuger.Log("this id cant be found: "+ id);
                return null;
            }
            // The id is guaranteed cached here, since the branch above returns when it is not.
            return dataMap[id];
        }
        
        ///<summary>
        ///线上加载数据
        ///</summary>
        private static bool AddData(int idParm)
        {
            var dataBaseAccessor = App.game.dataBaseMgr.staticDBA;
            // Filters on id with the integer written as a string, the form SelectWhere takes for
            // condition values.
            var reader = dataBaseAccessor.SelectWhere(tableName, new[]{"*"}, new[]{"id"}, new[]{"="}, new[]{Convert.ToString(idParm)});
	        // Reads a single row; an empty result returns false and leaves dataMap unchanged.
	        if(!reader.Read())
            {
                return false;
            }

            var temp = gen_item(reader);
            // Uses the id read from the row as the key, equal to the requested id because of the
            // id filter.
            dataMap.Add(temp.id, temp);

			// Closes the accessor after the row is cached.
			dataBaseAccessor.Close();
            return true;
        }
        
        ///<summary>
        ///[core]
        ///</summary>
        private static List<s_role_properties_info_data> readData(SqliteDataReader reader)
        {
	        var dataArr = new List<s_role_properties_info_data>();
            // Loops until Read returns false, collecting every row the select produced.
            while(reader.Read())
            {
                s_role_properties_info_data tempData = gen_item(reader);
                // Keeps an existing cache entry instead of replacing it, so instances handed out
                // earlier remain the ones in dataMap.
                if (!dataMap.ContainsKey(tempData.id))
                {
                    dataMap.Add(tempData.id, tempData);	
                }

                // Every row is returned, cached before or not; the list may hold new instances for
                // ids already in the map.
                dataArr.Add(tempData);
            }

            // Closes the shared accessor once the loop has read the last row.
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
        public static List<s_role_properties_info_data> GetDataByQuery(string[] col,string[] op, string[] value)
        {
            // Selects all columns so gen_item can read each by name.
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]{"*"}, col, op, value);
            var dataArr = readData(reader);
            return dataArr;
        }

        /// <summary>
        /// Adds ordering: orderItem and orderOp go to SelectWhere along with the conditions.
        /// </summary>
        public static List<s_role_properties_info_data> GetDataByQuery(string[] col,string[] op, string[] value, 
	        string[] orderItem, string[] orderOp)
        {
	        var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]{"*"}, col, op, 
		        value, orderItem, orderOp);
            var dataArr = readData(reader);
            return dataArr;
        }
        
        /// <summary>
        /// Adds a limit: start and count go to SelectWhere to return part of the matches.
        /// </summary>
        public static List<s_role_properties_info_data> GetDataByQuery(string[] col,string[] op, string[] value, 
	        int start, int count)
        {
	        var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]{"*"}, col, op, 
		        value, start, count);
            var dataArr = readData(reader);
            return dataArr;
        }

        /// <summary>
        /// Applies conditions, ordering and the start/count limit in one select.
        /// </summary>
        public static List<s_role_properties_info_data> GetDataByQuery(string[] col,string[] op, string[] value, 
	        string[] orderItem, string[] orderOp, int start, int count)
        {
	        var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]{"*"}, col, op, 
		        value, orderItem, orderOp, start, count);
            var dataArr = readData(reader);
            return dataArr;
        }

		
		public static void LoadAllData()
		{
			// An emptied map lets the unconditional Add below work even if lookups had cached some
			// rows.
			UnLoadAllData();
			
            // Reads the whole table in one pass rather than row by row through AddData.
            var reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read())
			{
				s_role_properties_info_data temp = gen_item(reader);
				// Assumes ids are unique; a repeated id throws ArgumentException and ends the load
				// partway.
				dataMap.Add(temp.id, temp);
			}

			// Closes the accessor after the full table has been cached.
			App.game.dataBaseMgr.staticDBA.Close();
		}


        /// <summary>
        /// Turns the reader's current row into an object; the reader must already be positioned on
        /// a row by Read.
        /// </summary>
        private static s_role_properties_info_data gen_item(SqliteDataReader dataReader)
        {
            
            int _id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int _career = dataReader.GetInt32(dataReader.GetOrdinal("career"));
            int _level = dataReader.GetInt32(dataReader.GetOrdinal("level"));
            int _movementSpeed = dataReader.GetInt32(dataReader.GetOrdinal("movementSpeed"));
            int _criticalStrikeHurt = dataReader.GetInt32(dataReader.GetOrdinal("criticalStrikeHurt"));
            // dropPacket is the only column read with GetString; it is stored as text without
            // further parsing here.
            string _dropPacket = dataReader.GetString(dataReader.GetOrdinal("dropPacket"));
            // fighting is read as a 32-bit integer like the other numeric columns.
            int _fighting = dataReader.GetInt32(dataReader.GetOrdinal("fighting"));
            
            //自动生成反序列化结束
            s_role_properties_info_data tempData = new s_role_properties_info_data(_id,_career,_level,_movementSpeed,_criticalStrikeHurt,_dropPacket,_fighting);
            return tempData;
        }
		
		/// <summary>
		/// Clears every cached row; the next GetDataById reloads from the database.
		/// </summary>
		public static void UnLoadAllData()
		{
			dataMap.Clear();
		}
		//end-1
	}
}
