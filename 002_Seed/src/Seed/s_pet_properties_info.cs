/*
 * Reads the s_pet_properties_info table into immutable s_pet_properties_info_data records and
 * holds the ones already loaded in the static dataMap, keyed by id. A lookup by id queries the
 * table only when the id is not cached. The GetDataByQuery overloads forward caller-supplied
 * filter, ordering and range arrays and cache any rows not yet held, and LoadAllData reloads the
 * whole table after clearing the cache. Each path gets its reader from
 * App.game.dataBaseMgr.staticDBA, builds records with gen_item and calls Close on the accessor
 * afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Mono.Data.Sqlite;

namespace Seed{
	internal class s_pet_properties_info
	{
		// 表名称
		private const string tableName = "s_pet_properties_info";

		// 已读取到内存的数据
		public static Dictionary<int, s_pet_properties_info_data> dataMap = new Dictionary<int, s_pet_properties_info_data>();

		// 获得数据总量
		public static int GetDataCount()
		{
			// Counts rows in the table; dataMap.Count may be smaller when only some rows have been
			// looked up.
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
			string idTemp = Convert.ToString(idParm);

			// A single-row select: id equal to the id as text, with every column that gen_item
			// needs.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{idTemp});
			// No match means false and an unchanged cache.
			if(!reader.Read())
			{
				return false;
			}

			s_pet_properties_info_data data = gen_item(reader);
			// Runs only after GetDataById has found the id absent, so Add does not meet an
			// existing key.
			dataMap.Add(data.id, data);
			// 关闭结果集和语句
			App.game.dataBaseMgr.staticDBA.Close();		
			return true;
		}

		//通过主键获得对应数据
		public static s_pet_properties_info_data GetDataById(int id)
		{
			// An id that is found costs one query on first use and none afterwards.
			if(!dataMap.ContainsKey(id))
			{
				if(!AddData(id))
				{
					// Misses are logged and not cached, so each repeat lookup of an absent id
					// queries the table again.
					Debuger.Log("this id cant be found: " + id);
					return null;
				}
			}
			return dataMap[id];                                 
		}

		// 读取数据
		private static List<s_pet_properties_info_data> readData(SqliteDataReader reader)
		{
			List<s_pet_properties_info_data> list = new List<s_pet_properties_info_data>();
			while(reader.Read())
			{
				s_pet_properties_info_data data = gen_item(reader);
				// Existing cache entries are kept over re-read rows, though the list receives the
				// newly built object; for an id cached earlier, the list item and dataMap[id] are
				// distinct instances.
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
		public static List<s_pet_properties_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			// Rows matched by the forwarded col, op and value filter are built and cached by
			// readData.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
			List<s_pet_properties_info_data> list = readData(reader);
			return list;
		}
		
		// 通过自定义语句加排序获得对应数据
		public static List<s_pet_properties_info_data> GetDataByQuery(string[] col, string[] op, string[] value,
		                                            string[] orderItem, string[] orderOp)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_pet_properties_info_data> list = readData(reader);
			return list;
		}

		// 通过自定义语句获得对应数据
		public static List<s_pet_properties_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			// start and count are forwarded to SelectWhere; readData caches whatever rows come
			// back.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_pet_properties_info_data> list = readData(reader);
			return list;
		}
		
		// 通过自定义语句加排序获得对应数据
		public static List<s_pet_properties_info_data> GetDataByQuery(string[] col, string[] op, string[] value,
		                                            string[] orderItem, string[] orderOp, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_pet_properties_info_data> list = readData(reader);
			return list;
		}

		// 读取整张表
		public static void	LoadAllData()
		{
			// Clears first so the map ends up holding exactly the table's rows; an id repeated in
			// the table would make Add throw.
			UnLoadAllData();
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while(reader.Read())
			{
				s_pet_properties_info_data data = gen_item(reader);
				dataMap.Add(data.id, data);
			}
			// 关闭结果集和语句
			App.game.dataBaseMgr.staticDBA.Close();			
		}

		// 填充数据
		private static s_pet_properties_info_data gen_item(SqliteDataReader dataReader)
		{
			// 主键ID
			int idTemp = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			// 精灵ID
			int petidTemp = dataReader.GetInt32(dataReader.GetOrdinal("petid"));
			// 属性编号
			string propertiesIdTemp = dataReader.GetString(dataReader.GetOrdinal("propertiesId"));
			// 属性参数
			string propertiesTemp = dataReader.GetString(dataReader.GetOrdinal("properties"));
			// 属性加成
			string growupTemp = dataReader.GetString(dataReader.GetOrdinal("growup"));
			// 成长班系数
			float coefficientTemp = dataReader.GetFloat(dataReader.GetOrdinal("coefficient"));
			// 精灵阶 等级 系数下战力
			int basisfightingTemp = dataReader.GetInt32(dataReader.GetOrdinal("basisfighting"));
			// 成长战力上限
			int fightingupTemp = dataReader.GetInt32(dataReader.GetOrdinal("fightingup"));

			// The arguments follow the constructor's parameter order. propertiesId, properties and
			// growup are all strings, and basisfighting and fightingup are both ints, so swapping
			// any two compiles but stores values in the wrong fields. Columns are looked up by
			// name, so table column order does not matter.
			return new s_pet_properties_info_data(idTemp, petidTemp, propertiesIdTemp, propertiesTemp, growupTemp, coefficientTemp, basisfightingTemp, fightingupTemp);
		}

		// 释放数据
		public static void UnLoadAllData()
		{
			// Drops every cached record; the next lookup reads from the database again.
			dataMap.Clear();
		}

		// 数据定义
		public class s_pet_properties_info_data
		{
			// 主键ID
			public readonly int id;
			// 精灵ID
			public readonly int petid;
			// 属性编号
			public readonly string propertiesId;
			// 属性参数
			public readonly string properties;
			// 属性加成
			public readonly string growup;
			// 成长班系数
			public readonly float coefficient;
			// 精灵阶 等级 系数下战力
			public readonly int basisfighting;
			// 成长战力上限
			public readonly int fightingup;

			// 构造
			public s_pet_properties_info_data(
				int id,
				int petid,
				string propertiesId,
				string properties,
				string growup,
				float coefficient,
				int basisfighting,
				int fightingup
			)
			{
				this.id = id;
				this.petid = petid;
				this.propertiesId = propertiesId;
				// propertiesId, properties and growup are stored as the raw strings from the
				// table; nothing here parses them.
				this.properties = properties;
				this.growup = growup;
				this.coefficient = coefficient;
				this.basisfighting = basisfighting;
				this.fightingup = fightingup;
			}
		}
	}
}
