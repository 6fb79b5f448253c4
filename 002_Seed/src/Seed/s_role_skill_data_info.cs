/*
 * Serves the s_role_skill_data_info table from memory: each row becomes an immutable
 * s_role_skill_data_info_data with twenty values, cached in the static dataMap under its id.
 * GetDataById returns a cached object or, on a miss, lets AddData select that single row through
 * the shared static accessor and cache it. LoadAllData empties the map and caches every row. The
 * four GetDataByQuery overloads forward conditions, optional ordering and an optional start/count
 * limit to SelectWhere, then pass the reader to readData, which returns all matches and caches new
 * ids. gen_item maps columns to the constructor, and GetDataCount counts rows in the database
 * without the map.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;

 namespace Seed
{
	//ActorSkillConfigStatic
	internal class s_role_skill_data_info
	{
		/// <summary>
		/// Table name used by all database calls in this class.
		/// </summary>
		private const string tableName="s_role_skill_data_info";
		/// <summary>
		/// Immutable skill row of twenty readonly values: integers, three floats (cooldown,
		/// basicRatio, hostility) and three strings (icon, buffIds, debuffIds).
		/// </summary>
		public class s_role_skill_data_info_data
        {
			///<summary>
			///唯一ID，技能组合
			///</summary>
			public readonly int id;

			///<summary>
			///客户端编号，技能编号
			///</summary>
			public readonly int clientId;

			///<summary>
			///名称，对应本地化表
			///</summary>
			public readonly int name;

			///<summary>
			///图标，对应资源路径
			///</summary>
			public readonly string icon;

			///<summary>
			///描述，对应本地化表
			///</summary>
			public readonly int descriptionID;

			///<summary>
			///消耗类型
			///</summary>
			public readonly int costType;

			///<summary>
			///消耗值
			///</summary>
			public readonly int costValue;

			///<summary>
			///持续消耗MP(遗弃)
			///</summary>
			public readonly int durationMP;

			///<summary>
			///蓄力上限(遗弃)
			///</summary>
			public readonly int energyMax;

			///<summary>
			///蓄力消MP的间隔(遗弃)
			///</summary>
			public readonly int energyInterval;

			///<summary>
			///按百分比增加HP(遗弃)
			///</summary>
			public readonly int addHPPercent;

			///<summary>
			///按百分比增加MP(遗弃)
			///</summary>
			public readonly int addMPPercent;

			///<summary>
			///冷却时间，单位秒
			///</summary>
			public readonly float cooldown;

			///<summary>
			///结算类型
			///</summary>
			public readonly int settlementType;

			///<summary>
			///持续时间，到时间会强行退出，单位毫秒
			///</summary>
			public readonly int durationTime;

			///<summary>
			///技能收益公式系数
			///</summary>
			public readonly float basicRatio;

			///<summary>
			///技能仇恨值
			///</summary>
			public readonly float hostility;

			///<summary>
			///技能综合战斗力
			///</summary>
			public readonly int theurgyPower;

			///<summary>
			///增益BUFF列表
			///</summary>
			public readonly string buffIds;

			///<summary>
			///减益BUFF列表
			///</summary>
			public readonly string debuffIds;

			/// <summary>
			/// Twenty positional parameters; gen_item passes its locals in this order, so mixing up
			/// two same-typed neighbours would assign values to the wrong fields without any
			/// compile error.
			/// </summary>
			public s_role_skill_data_info_data(int id,int clientId,int name,string icon,int descriptionID,int costType,int costValue,int durationMP,int energyMax,int energyInterval,int addHPPercent,int addMPPercent,float cooldown,int settlementType,int durationTime,float basicRatio,float hostility,int theurgyPower,string buffIds,string debuffIds)
			{
				this.id=id;
				this.clientId=clientId;
				this.name=name;
				this.icon=icon;
				this.descriptionID=descriptionID;
				this.costType=costType;
				this.costValue=costValue;
				this.durationMP=durationMP;
				this.energyMax=energyMax;
				this.energyInterval=energyInterval;
				this.addHPPercent=addHPPercent;
				this.addMPPercent=addMPPercent;
				this.cooldown=cooldown;
				this.settlementType=settlementType;
				this.durationTime=durationTime;
				this.basicRatio=basicRatio;
				this.hostility=hostility;
				this.theurgyPower=theurgyPower;
				this.buffIds=buffIds;
				this.debuffIds=debuffIds;
			}
		}
		
		//start-1-使用id作为静态数据主键到内存读取一条
		public static Dictionary<int,s_role_skill_data_info_data> dataMap = new Dictionary<int, s_role_skill_data_info_data>();
		
		///<summary>
		///https://unity3d.com/cn/learn/tutorials/topics/scripting/datapersistence-sql-db
		///https://www.u3dol.com/tutorial/?id=112
		///获取符合当前条件数据数量
		///</summary>
        public static int GetDataCount()
        {
            // Counts rows in the table directly; the cache is not consulted.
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
            // Condition arrays are forwarded unchanged to GetRowCount.
            var count = dataBaseAccessor.GetRowCount(tableName, col, op, value);
            return count;
        }
        
        ///<summary>
        ///通过Id获取对应静态数据
        ///</summary>
        public static s_role_skill_data_info_data GetDataById(int id)
        {
            // Cache first, database second: AddData runs only for an id not yet in dataMap, and
            // the block below handles an id found in neither.
            if (!dataMap.ContainsKey(id) && !AddData(id))
            {
                // The missing id is logged, and null is returned rather than an exception thrown.
                Debuger.Log("this id cant be found: "+ id);
                return null;
            }
            // Indexing is safe because the id was either cached already or just added by AddData.
            return dataMap[id];
        }
        
        ///<summary>
        ///线上加载数据
        ///</summary>
        private static bool AddData(int idParm)
        {
            var dataBaseAccessor = App.game.dataBaseMgr.staticDBA;
            // Selects the row whose id equals idParm, with the number converted to a string for
            // the condition value.
            var reader = dataBaseAccessor.SelectWhere(tableName, new[]{"*"}, new[]{"id"}, new[]{"="}, new[]{Convert.ToString(idParm)});
	        // Uses only the first row; with none, AddData returns false and GetDataById takes the
	        // null path.
	        if(!reader.Read())
            {
                return false;
            }

            var temp = gen_item(reader);
            // The key is the id read from the row, which matches idParm thanks to the id filter,
            // so GetDataById finds it by the requested id.
            dataMap.Add(temp.id, temp);

			// Closes the accessor after the row has been cached.
			dataBaseAccessor.Close();
            return true;
        }
        
        ///<summary>
        ///[core]
        ///</summary>
        private static List<s_role_skill_data_info_data> readData(SqliteDataReader reader)
        {
	        var dataArr = new List<s_role_skill_data_info_data>();
            // Reads every row returned by the select; if nothing matches, the result is an empty
            // list, not null.
            while(reader.Read())
            {
                s_role_skill_data_info_data tempData = gen_item(reader);
                // Ids already cached keep their existing object; without this check Add would
                // throw for them.
                if (!dataMap.ContainsKey(tempData.id))
                {
                    dataMap.Add(tempData.id, tempData);	
                }

                // The result lists every matching row. Example: ids 10, 11 and 12 returned with 11
                // cached give a three-item list, and dataMap gains 10 and 12.
                dataArr.Add(tempData);
            }

            // Closes the shared accessor once the reader has no more rows.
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
        public static List<s_role_skill_data_info_data> GetDataByQuery(string[] col,string[] op, string[] value)
        {
            // Selects all columns because gen_item reads all twenty by name.
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]{"*"}, col, op, value);
            var dataArr = readData(reader);
            return dataArr;
        }

        /// <summary>
        /// Forwards orderItem and orderOp to SelectWhere to order the matches.
        /// </summary>
        public static List<s_role_skill_data_info_data> GetDataByQuery(string[] col,string[] op, string[] value, 
	        string[] orderItem, string[] orderOp)
        {
	        var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]{"*"}, col, op, 
		        value, orderItem, orderOp);
            var dataArr = readData(reader);
            return dataArr;
        }
        
        /// <summary>
        /// Forwards start and count to SelectWhere to return only part of the matches.
        /// </summary>
        public static List<s_role_skill_data_info_data> GetDataByQuery(string[] col,string[] op, string[] value, 
	        int start, int count)
        {
	        var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]{"*"}, col, op, 
		        value, start, count);
            var dataArr = readData(reader);
            return dataArr;
        }

        /// <summary>
        /// Combines the conditions, ordering and start/count limit in one call.
        /// </summary>
        public static List<s_role_skill_data_info_data> GetDataByQuery(string[] col,string[] op, string[] value, 
	        string[] orderItem, string[] orderOp, int start, int count)
        {
	        var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]{"*"}, col, op, 
		        value, orderItem, orderOp, start, count);
            var dataArr = readData(reader);
            return dataArr;
        }

		
		public static void LoadAllData()
		{
			// Clearing first lets a reload replace rows cached by lookups or queries without
			// duplicate-key errors.
			UnLoadAllData();
			
            // Reads the full table in a single pass.
            var reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read())
			{
				s_role_skill_data_info_data temp = gen_item(reader);
				// A duplicate id in the table throws ArgumentException here and stops the load
				// partway.
				dataMap.Add(temp.id, temp);
			}

			// Closes the accessor once every row has been cached.
			App.game.dataBaseMgr.staticDBA.Close();
		}


        /// <summary>
        /// Converts the reader's current row into an immutable object, finding each column by name
        /// so table column order does not matter.
        /// </summary>
        private static s_role_skill_data_info_data gen_item(SqliteDataReader dataReader)
        {
            
            // Integer columns are read with GetInt32, matching the int fields.
            int _id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int _clientId = dataReader.GetInt32(dataReader.GetOrdinal("clientId"));
            int _name = dataReader.GetInt32(dataReader.GetOrdinal("name"));
            // icon is read as text with GetString.
            string _icon = dataReader.GetString(dataReader.GetOrdinal("icon"));
            int _descriptionID = dataReader.GetInt32(dataReader.GetOrdinal("descriptionID"));
            int _costType = dataReader.GetInt32(dataReader.GetOrdinal("costType"));
            int _costValue = dataReader.GetInt32(dataReader.GetOrdinal("costValue"));
            int _durationMP = dataReader.GetInt32(dataReader.GetOrdinal("durationMP"));
            int _energyMax = dataReader.GetInt32(dataReader.GetOrdinal("energyMax"));
            int _energyInterval = dataReader.GetInt32(dataReader.GetOrdinal("energyInterval"));
            int _addHPPercent = dataReader.GetInt32(dataReader.GetOrdinal("addHPPercent"));
            int _addMPPercent = dataReader.GetInt32(dataReader.GetOrdinal("addMPPercent"));
            // cooldown is read with GetFloat, so fractional values survive instead of being cut to
            // whole numbers.
            float _cooldown = dataReader.GetFloat(dataReader.GetOrdinal("cooldown"));
            int _settlementType = dataReader.GetInt32(dataReader.GetOrdinal("settlementType"));
            int _durationTime = dataReader.GetInt32(dataReader.GetOrdinal("durationTime"));
            // basicRatio and hostility are also read with GetFloat for their float fields.
            float _basicRatio = dataReader.GetFloat(dataReader.GetOrdinal("basicRatio"));
            float _hostility = dataReader.GetFloat(dataReader.GetOrdinal("hostility"));
            int _theurgyPower = dataReader.GetInt32(dataReader.GetOrdinal("theurgyPower"));
            // buffIds and debuffIds are kept as raw strings; this method does not split them into
            // separate ids.
            string _buffIds = dataReader.GetString(dataReader.GetOrdinal("buffIds"));
            string _debuffIds = dataReader.GetString(dataReader.GetOrdinal("debuffIds"));
            
            //自动生成反序列化结束
            s_role_skill_data_info_data tempData = new s_role_skill_data_info_data(_id,_clientId,_name,_icon,_descriptionID,_costType,_costValue,_durationMP,_energyMax,_energyInterval,_addHPPercent,_addMPPercent,_cooldown,_settlementType,_durationTime,_basicRatio,_hostility,_theurgyPower,_buffIds,_debuffIds);
            // The object is returned without touching dataMap; the calling method decides whether
            // to cache it.
            return tempData;
        }
		
		/// <summary>
		/// Clears the whole cache; previously returned objects stay valid since their fields cannot
		/// change.
		/// </summary>
		public static void UnLoadAllData()
		{
			dataMap.Clear();
		}
		//end-1
	}
}
