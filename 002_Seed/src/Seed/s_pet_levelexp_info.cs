/*
 * Loads rows of the s_pet_levelexp_info table into immutable s_pet_levelexp_info_data objects and
 * caches them in the static dataMap by their id column. Single-id lookups fetch a row only on a
 * cache miss. The query overloads return filtered, ordered or ranged rows and cache any that are
 * not yet held, and LoadAllData refills the cache with the whole table. All reads share the
 * App.game.dataBaseMgr.staticDBA accessor, convert rows with gen_item, and call Close on the
 * accessor after reading.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Mono.Data.Sqlite;

namespace Seed{
	internal class s_pet_levelexp_info
	{
		// 表名称
		private const string tableName = "s_pet_levelexp_info";

		// 已读取到内存的数据
		public static Dictionary<int, s_pet_levelexp_info_data> dataMap = new Dictionary<int, s_pet_levelexp_info_data>();

		// 获得数据总量
		public static int GetDataCount()
		{
			// Counts rows in the table itself, whatever number of them are cached.
			int num = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return num;
		}

		// 获得数据总量
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			int num = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return num;
		}

		// 添加数据
		private static bool AddData(int idParm)
		{
			// Convert.ToString gives the text form used as the equality filter; for example id 5
			// becomes "5", compared against the id column.
			string idTemp = Convert.ToString(idParm);

			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{idTemp});
			// Reads at most one row; an unknown id returns false and leaves the cache unchanged.
			if(!reader.Read())
			{
				return false;
			}

			s_pet_levelexp_info_data data = gen_item(reader);
			// Add would throw on an existing key; the sole caller, GetDataById, reaches here only
			// after ContainsKey returned false.
			dataMap.Add(data.id, data);
			// 关闭结果集和语句
			App.game.dataBaseMgr.staticDBA.Close();		
			return true;
		}

		//通过主键获得对应数据
		public static s_pet_levelexp_info_data GetDataById(int id)
		{
			// Each id that is found costs one query on first use; later calls return the cached
			// object.
			if(!dataMap.ContainsKey(id))
			{
				if(!AddData(id))
				{
					// Ids that are not found are never cached, so repeated lookups of one keep
					// querying and logging.
					Debuger.Log("this id cant be found: " + id);
					return null;
				}
			}
			return dataMap[id];                                 
		}

		// 读取数据
		private static List<s_pet_levelexp_info_data> readData(SqliteDataReader reader)
		{
			List<s_pet_levelexp_info_data> list = new List<s_pet_levelexp_info_data>();
			while(reader.Read())
			{
				s_pet_levelexp_info_data data = gen_item(reader);
				// An id that is already cached keeps its old map entry while the list receives the
				// new object, so the two can be different instances for that id.
				if(!dataMap.ContainsKey(data.id))
				{
					dataMap.Add(data.id, data);
				}
				list.Add(data);
			}	
			// 关闭结果集和语句
			App.game.dataBaseMgr.staticDBA.Close();	
			return list;
		}
		
		// 通过自定义语句获得对应数据
		public static List<s_pet_levelexp_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			// Selecting "*" supplies every column that gen_item reads by name; the filter arrays
			// are forwarded unchanged.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
			List<s_pet_levelexp_info_data> list = readData(reader);
			return list;
		}
		
		// 通过自定义语句加排序获得对应数据
		public static List<s_pet_levelexp_info_data> GetDataByQuery(string[] col, string[] op, string[] value,
		                                            string[] orderItem, string[] orderOp)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_pet_levelexp_info_data> list = readData(reader);
			return list;
		}

		// 通过自定义语句获得对应数据
		public static List<s_pet_levelexp_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			// start and count are handed to SelectWhere with the filter, and the results are
			// cached like any other query.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_pet_levelexp_info_data> list = readData(reader);
			return list;
		}
		
		// 通过自定义语句加排序获得对应数据
		public static List<s_pet_levelexp_info_data> GetDataByQuery(string[] col, string[] op, string[] value,
		                                            string[] orderItem, string[] orderOp, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_pet_levelexp_info_data> list = readData(reader);
			return list;
		}

		// 读取整张表
		public static void	LoadAllData()
		{
			// The cache is emptied first, so the Add calls in the loop fail only if the table
			// itself repeats an id.
			UnLoadAllData();
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while(reader.Read())
			{
				s_pet_levelexp_info_data data = gen_item(reader);
				dataMap.Add(data.id, data);
			}
			// 关闭结果集和语句
			App.game.dataBaseMgr.staticDBA.Close();			
		}

		// 填充数据
		private static s_pet_levelexp_info_data gen_item(SqliteDataReader dataReader)
		{
			// 主键ID
			int idTemp = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			// 精灵阶
			int stepNumTemp = dataReader.GetInt32(dataReader.GetOrdinal("stepNum"));
			// 精灵经验
			int expTemp = dataReader.GetInt32(dataReader.GetOrdinal("exp"));
			// 精灵等级
			int levelTemp = dataReader.GetInt32(dataReader.GetOrdinal("level"));
			// 升级消耗的货币类型
			string costTypeTemp = dataReader.GetString(dataReader.GetOrdinal("costType"));
			// 升级消耗的道具ID
			string costIdTemp = dataReader.GetString(dataReader.GetOrdinal("costId"));
			// 升级消耗的道具ID的数量
			string costNumTemp = dataReader.GetString(dataReader.GetOrdinal("costNum"));
			// 释放精灵掉落的原石数量
			int dropglodTemp = dataReader.GetInt32(dataReader.GetOrdinal("dropglod"));

			// The arguments must match the constructor's order. costType, costId and costNum are
			// all strings, and id, stepNum, exp and level are all ints, so a swap among them
			// compiles but fills the wrong fields. Each column is found by name, so its stored
			// type must suit the getter used for it.
			return new s_pet_levelexp_info_data(idTemp, stepNumTemp, expTemp, levelTemp, costTypeTemp, costIdTemp, costNumTemp, dropglodTemp);
		}

		// 释放数据
		public static void UnLoadAllData()
		{
			// Clears only the in-memory cache; rows are read again on the next lookup.
			dataMap.Clear();
		}

		// 数据定义
		public class s_pet_levelexp_info_data
		{
			// 主键ID
			public readonly int id;
			// 精灵阶
			public readonly int stepNum;
			// 精灵经验
			public readonly int exp;
			// 精灵等级
			public readonly int level;
			// 升级消耗的货币类型
			public readonly string costType;
			// 升级消耗的道具ID
			public readonly string costId;
			// 升级消耗的道具ID的数量
			public readonly string costNum;
			// 释放精灵掉落的原石数量
			public readonly int dropglod;

			// 构造
			public s_pet_levelexp_info_data(
				int id,
				int stepNum,
				int exp,
				int level,
				string costType,
				string costId,
				string costNum,
				int dropglod
			)
			{
				this.id = id;
				this.stepNum = stepNum;
				this.exp = exp;
				this.level = level;
				// costType, costId and costNum keep the raw strings read from the table; this
				// class does not parse them.
				this.costType = costType;
				this.costId = costId;
				this.costNum = costNum;
				this.dropglod = dropglod;
			}
		}
	}
}
