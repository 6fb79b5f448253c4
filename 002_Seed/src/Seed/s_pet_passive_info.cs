/*
 * Gives typed access to the s_pet_passive_info table: each row becomes an immutable
 * s_pet_passive_info_data, and rows read so far stay in the static dataMap keyed by id.
 * GetDataById reads one row on a cache miss. GetDataByQuery runs a caller-built select, with
 * optional ordering and range, and caches new rows, while LoadAllData swaps the cache for the full
 * table. Each reader comes from the shared App.game.dataBaseMgr.staticDBA, rows go through
 * gen_item, and the accessor's Close is called when reading ends.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Mono.Data.Sqlite;

namespace Seed{
	/// <summary>
	/// Static only: every caller shares one cache, which is emptied only by UnLoadAllData or
	/// LoadAllData.
	/// </summary>
	internal class s_pet_passive_info
	{
		// 表名称
		private const string tableName = "s_pet_passive_info";

		// 已读取到内存的数据
		public static Dictionary<int, s_pet_passive_info_data> dataMap = new Dictionary<int, s_pet_passive_info_data>();

		// 获得数据总量
		public static int GetDataCount()
		{
			int num = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return num;
		}

		// 获得数据总量
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			// The col, op and value arrays are forwarded to GetRowCount as a filter; the count
			// reflects the table, not dataMap.
			int num = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return num;
		}

		// 添加数据
		private static bool AddData(int idParm)
		{
			string idTemp = Convert.ToString(idParm);

			// Filters on id equal to the given id in text form, for example 42 as "42", and
			// requests all columns for gen_item.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{idTemp});
			// If no row matches, false is returned and no entry is added.
			if(!reader.Read())
			{
				return false;
			}

			s_pet_passive_info_data data = gen_item(reader);
			dataMap.Add(data.id, data);
			// 关闭结果集和语句
			App.game.dataBaseMgr.staticDBA.Close();		
			return true;
		}

		//通过主键获得对应数据
		public static s_pet_passive_info_data GetDataById(int id)
		{
			if(!dataMap.ContainsKey(id))
			{
				// AddData is reached only on a miss, which keeps its Add from meeting an existing
				// key.
				if(!AddData(id))
				{
					Debuger.Log("this id cant be found: " + id);
					// Null is returned for an unknown id and nothing is cached, so the next call
					// for it queries again.
					return null;
				}
			}
			// Returns the shared cached object, whose fields are readonly.
			return dataMap[id];                                 
		}

		// 读取数据
		private static List<s_pet_passive_info_data> readData(SqliteDataReader reader)
		{
			List<s_pet_passive_info_data> list = new List<s_pet_passive_info_data>();
			while(reader.Read())
			{
				s_pet_passive_info_data data = gen_item(reader);
				// A row is added to the cache only if its id is new, and existing entries are left
				// as they are. The returned list holds every row read, including freshly built
				// objects for ids that were already cached.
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
		public static List<s_pet_passive_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
			List<s_pet_passive_info_data> list = readData(reader);
			return list;
		}
		
		// 通过自定义语句加排序获得对应数据
		public static List<s_pet_passive_info_data> GetDataByQuery(string[] col, string[] op, string[] value,
		                                            string[] orderItem, string[] orderOp)
		{
			// The ordering arrays are passed to SelectWhere together with the filter, and the rows
			// returned are cached through readData.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_pet_passive_info_data> list = readData(reader);
			return list;
		}

		// 通过自定义语句获得对应数据
		public static List<s_pet_passive_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_pet_passive_info_data> list = readData(reader);
			return list;
		}
		
		// 通过自定义语句加排序获得对应数据
		public static List<s_pet_passive_info_data> GetDataByQuery(string[] col, string[] op, string[] value,
		                                            string[] orderItem, string[] orderOp, int start, int count)
		{
			// All the arguments go to SelectWhere; the list keeps the order in which the reader
			// returns rows.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_pet_passive_info_data> list = readData(reader);
			return list;
		}

		// 读取整张表
		public static void	LoadAllData()
		{
			// Clearing before the loop keeps the cache equal to the table and stops Add from
			// failing on ids cached by earlier lookups.
			UnLoadAllData();
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while(reader.Read())
			{
				s_pet_passive_info_data data = gen_item(reader);
				dataMap.Add(data.id, data);
			}
			// 关闭结果集和语句
			App.game.dataBaseMgr.staticDBA.Close();			
		}

		// 填充数据
		private static s_pet_passive_info_data gen_item(SqliteDataReader dataReader)
		{
			// 主键ID
			int idTemp = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			// 技能编号
			int skillIDTemp = dataReader.GetInt32(dataReader.GetOrdinal("skillID"));
			// 技能名称
			int skillnameTemp = dataReader.GetInt32(dataReader.GetOrdinal("skillname"));
			// 技能图片
			string skillIconTemp = dataReader.GetString(dataReader.GetOrdinal("skillIcon"));
			// 技能描述
			int skillDescribeTemp = dataReader.GetInt32(dataReader.GetOrdinal("skillDescribe"));
			// 属性编号
			string propertiesIdTemp = dataReader.GetString(dataReader.GetOrdinal("propertiesId"));
			// 属性加成
			string propertiesTemp = dataReader.GetString(dataReader.GetOrdinal("properties"));
			// 强化属性编号
			string propertiesUpIdTemp = dataReader.GetString(dataReader.GetOrdinal("propertiesUpId"));
			// 技能可替换属性战力
			int fightingTemp = dataReader.GetInt32(dataReader.GetOrdinal("fighting"));

			// Column values are read by name, so each column's stored type must suit its getter.
			// The arguments must follow the constructor's order; skillID, skillname, skillDescribe
			// and fighting are all int, so a swap among them would compile unnoticed.
			return new s_pet_passive_info_data(idTemp, skillIDTemp, skillnameTemp, skillIconTemp, skillDescribeTemp, propertiesIdTemp, propertiesTemp, propertiesUpIdTemp, fightingTemp);
		}

		// 释放数据
		public static void UnLoadAllData()
		{
			// Empties only the cache; the table is untouched.
			dataMap.Clear();
		}

		// 数据定义
		public class s_pet_passive_info_data
		{
			// 主键ID
			public readonly int id;
			// 技能编号
			public readonly int skillID;
			// 技能名称
			public readonly int skillname;
			// 技能图片
			public readonly string skillIcon;
			// 技能描述
			public readonly int skillDescribe;
			// 属性编号
			public readonly string propertiesId;
			// 属性加成
			public readonly string properties;
			// 强化属性编号
			public readonly string propertiesUpId;
			// 技能可替换属性战力
			public readonly int fighting;

			// 构造
			public s_pet_passive_info_data(
				int id,
				int skillID,
				int skillname,
				string skillIcon,
				int skillDescribe,
				string propertiesId,
				string properties,
				string propertiesUpId,
				int fighting
			)
			{
				this.id = id;
				this.skillID = skillID;
				this.skillname = skillname;
				// skillname and skillDescribe hold int values, while skillIcon, propertiesId,
				// properties and propertiesUpId hold the strings exactly as read.
				this.skillIcon = skillIcon;
				this.skillDescribe = skillDescribe;
				this.propertiesId = propertiesId;
				this.properties = properties;
				this.propertiesUpId = propertiesUpId;
				this.fighting = fighting;
			}
		}
	}
}
