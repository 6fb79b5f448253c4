/*
 * Keeps rows of the s_role_combo_info table in memory as immutable s_role_combo_info_data objects,
 * stored in the static dataMap under each row's id. A lookup by id first checks the map and, on a
 * miss, loads that single row through the shared static accessor. A full load clears the map and
 * reads the whole table. Free queries pass condition arrays to SelectWhere, return every matching
 * row and cache those whose ids are new. Counting goes to the database and leaves the map alone,
 * while every row-to-object conversion runs through gen_item.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;

 namespace Seed
{
	//ActorComboInfoStatic
	internal class s_role_combo_info
	{
		/// <summary>
		/// Table name shared by every method here; changing it redirects all counts, lookups and
		/// queries.
		/// </summary>
		private const string tableName="s_role_combo_info";
		/// <summary>
		/// Immutable record for one combo row; all five columns are integers and are fixed once the
		/// constructor runs.
		/// </summary>
		public class s_role_combo_info_data
        {
			///<summary>
			///1开始 递增
			///</summary>
			public readonly int id;

			///<summary>
			///对应的职业ID
			///</summary>
			public readonly int career;

			///<summary>
			///连招对应技能编号
			///</summary>
			public readonly int skillId;

			///<summary>
			///当前技能连击最大数量
			///</summary>
			public readonly int maxComboCount;

			///<summary>
			///连击所用的AI
			///</summary>
			public readonly int ai;

			/// <summary>
			/// Argument order must stay in step with the gen_item call that builds instances from
			/// the reader.
			/// </summary>
			public s_role_combo_info_data(int id,int career,int skillId,int maxComboCount,int ai)
			{
				this.id=id;
				this.career=career;
				this.skillId=skillId;
				this.maxComboCount=maxComboCount;
				this.ai=ai;
			}
		}
		
		//start-1-使用id作为静态数据主键到内存读取一条
		public static Dictionary<int,s_role_combo_info_data> dataMap = new Dictionary<int, s_role_combo_info_data>();
		
		///<summary>
		///https://unity3d.com/cn/learn/tutorials/topics/scripting/datapersistence-sql-db
		///https://www.u3dol.com/tutorial/?id=112
		///获取符合当前条件数据数量
		///</summary>
        public static int GetDataCount()
        {
            // Counts rows in the table directly, so the number can exceed dataMap.Count when only
            // part of the table is cached.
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
            // The condition arrays go to GetRowCount as they are; the accessor decides how entries
            // at each index combine.
            var count = dataBaseAccessor.GetRowCount(tableName, col, op, value);
            return count;
        }
        
        ///<summary>
        ///通过Id获取对应静态数据
        ///</summary>
        public static s_role_combo_info_data GetDataById(int id)
        {
            // AddData is called only when the id is not cached; if it also finds no row, the
            // method logs and returns null instead of throwing.
            if (!dataMap.ContainsKey(id) && !AddData(id))
            {
                // A missing id is reported through the log and the null return, so callers must
                // check for null.
                Debuger.Log("this id cant be found: "+ id);
                return null;
            }
            // Safe index by this point: either the id was cached already or AddData just added it
            // under the same id.
            return dataMap[id];
        }
        
        ///<summary>
        ///线上加载数据
        ///</summary>
        private static bool AddData(int idParm)
        {
            var dataBaseAccessor = App.game.dataBaseMgr.staticDBA;
            // Builds the single condition id = idParm, mirroring what the GetDataByQuery overloads
            // accept, with the number converted to its string form.
            var reader = dataBaseAccessor.SelectWhere(tableName, new[]{"*"}, new[]{"id"}, new[]{"="}, new[]{Convert.ToString(idParm)});
	        // Reads just the first row; if the query yields none, AddData reports failure to
	        // GetDataById.
	        if(!reader.Read())
            {
                return false;
            }

            var temp = gen_item(reader);
            // Keyed by the id read from the row rather than by idParm; both are equal here because
            // the query filtered on id.
            dataMap.Add(temp.id, temp);

			// The accessor is closed once the row has been cached.
			dataBaseAccessor.Close();
            return true;
        }
        
        ///<summary>
        ///[core]
        ///</summary>
        private static List<s_role_combo_info_data> readData(SqliteDataReader reader)
        {
	        var dataArr = new List<s_role_combo_info_data>();
            // Reads until the reader is exhausted, so a query with no matches returns an empty
            // list rather than null.
            while(reader.Read())
            {
                s_role_combo_info_data tempData = gen_item(reader);
                // Keeps the first cached instance for an id; a repeated query does not replace it,
                // and Add would throw on a duplicate key anyway.
                if (!dataMap.ContainsKey(tempData.id))
                {
                    dataMap.Add(tempData.id, tempData);	
                }

                // Every matching row goes into the result, including ids already cached. Example:
                // a query returning ids 3 and 4 with 3 cached yields a two-item list, while
                // dataMap gains only 4.
                dataArr.Add(tempData);
            }

            // Closed after the loop, when no further rows will be read from this reader.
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
        public static List<s_role_combo_info_data> GetDataByQuery(string[] col,string[] op, string[] value)
        {
            // Selects all columns so gen_item can read each field by name.
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]{"*"}, col, op, value);
            var dataArr = readData(reader);
            return dataArr;
        }

        /// <summary>
        /// Adds orderItem and orderOp, forwarded to SelectWhere to order the matching rows.
        /// </summary>
        public static List<s_role_combo_info_data> GetDataByQuery(string[] col,string[] op, string[] value, 
	        string[] orderItem, string[] orderOp)
        {
	        var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]{"*"}, col, op, 
		        value, orderItem, orderOp);
            var dataArr = readData(reader);
            return dataArr;
        }
        
        /// <summary>
        /// Adds start and count, forwarded to SelectWhere to return only part of the matching rows.
        /// </summary>
        public static List<s_role_combo_info_data> GetDataByQuery(string[] col,string[] op, string[] value, 
	        int start, int count)
        {
	        var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]{"*"}, col, op, 
		        value, start, count);
            var dataArr = readData(reader);
            return dataArr;
        }

        /// <summary>
        /// Ordering and the start/count limit together, in one SelectWhere call.
        /// </summary>
        public static List<s_role_combo_info_data> GetDataByQuery(string[] col,string[] op, string[] value, 
	        string[] orderItem, string[] orderOp, int start, int count)
        {
	        var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]{"*"}, col, op, 
		        value, orderItem, orderOp, start, count);
            var dataArr = readData(reader);
            return dataArr;
        }

		
		public static void LoadAllData()
		{
			// Starting from an empty map is what lets the Add below run without a ContainsKey
			// check.
			UnLoadAllData();
			
            // Reads every row of the table in one pass.
            var reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read())
			{
				s_role_combo_info_data temp = gen_item(reader);
				// A duplicate id in the table would throw ArgumentException here and stop the load
				// partway.
				dataMap.Add(temp.id, temp);
			}

			// Closes the accessor once the whole table has been read into dataMap.
			App.game.dataBaseMgr.staticDBA.Close();
		}


        /// <summary>
        /// Converts the reader's current row into an object; the caller must have advanced the
        /// reader with Read first.
        /// </summary>
        private static s_role_combo_info_data gen_item(SqliteDataReader dataReader)
        {
            
            // Each column is located by name through GetOrdinal and read as a 32-bit integer.
            int _id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int _career = dataReader.GetInt32(dataReader.GetOrdinal("career"));
            int _skillId = dataReader.GetInt32(dataReader.GetOrdinal("skillId"));
            int _maxComboCount = dataReader.GetInt32(dataReader.GetOrdinal("maxComboCount"));
            int _ai = dataReader.GetInt32(dataReader.GetOrdinal("ai"));
            
            //自动生成反序列化结束
            s_role_combo_info_data tempData = new s_role_combo_info_data(_id,_career,_skillId,_maxComboCount,_ai);
            return tempData;
        }
		
		/// <summary>
		/// Clears the shared cache; the next GetDataById goes back to the database for each id.
		/// </summary>
		public static void UnLoadAllData()
		{
			dataMap.Clear();
		}
		//end-1
	}
}
