/*
 * Serves rows of the s_pet_info_info SQLite table as immutable s_pet_info_info_data objects, and
 * keeps the rows already read in the static dataMap cache keyed by the id column. GetDataById
 * fills the cache one row at a time on a miss. The GetDataByQuery overloads run filtered, ordered
 * or ranged selects and add any new rows they return, while LoadAllData replaces the cache with
 * the full table. Reads go through the shared App.game.dataBaseMgr.staticDBA accessor, gen_item
 * turns each row into an object, and the accessor's Close is called once rows have been read.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Mono.Data.Sqlite;

namespace Seed{
	/// <summary>
	/// Every member is static, so one cache is shared by all callers until UnLoadAllData or
	/// LoadAllData clears it.
	/// </summary>
	internal class s_pet_info_info
	{
		// 表名称
		private const string tableName = "s_pet_info_info";

		// 已读取到内存的数据
		public static Dictionary<int, s_pet_info_info_data> dataMap = new Dictionary<int, s_pet_info_info_data>();

		// 获得数据总量
		public static int GetDataCount()
		{
			// Counts rows in the database table, so the result can differ from dataMap.Count when
			// only part of the table has been cached.
			int num = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return num;
		}

		// 获得数据总量
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			// col, op and value are passed unchanged to GetRowCount as the filter; GetDataByQuery
			// takes the same three arrays.
			int num = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return num;
		}

		// 添加数据
		private static bool AddData(int idParm)
		{
			// The id goes into the filter as text because SelectWhere takes string arrays; for
			// example id 1001 becomes "1001", compared with = against the id column.
			string idTemp = Convert.ToString(idParm);

			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{idTemp});
			// Only the first matching row is read; when none exists the method returns false and
			// nothing is cached.
			if(!reader.Read())
			{
				return false;
			}

			s_pet_info_info_data data = gen_item(reader);
			// Add throws if the key is already present; the only caller, GetDataById, reaches this
			// point only after ContainsKey has returned false.
			dataMap.Add(data.id, data);
			// 关闭结果集和语句
			App.game.dataBaseMgr.staticDBA.Close();		
			return true;
		}

		//通过主键获得对应数据
		public static s_pet_info_info_data GetDataById(int id)
		{
			// A cache hit runs no query; a miss fetches and keeps exactly one row, so later calls
			// with the same id are served from memory.
			if(!dataMap.ContainsKey(id))
			{
				if(!AddData(id))
				{
					// A missing id is not cached, so every later call with that id queries the
					// database and logs again.
					Debuger.Log("this id cant be found: " + id);
					return null;
				}
			}
			// Callers get the cached instance itself; its fields are readonly, so it cannot be
			// changed through this reference.
			return dataMap[id];                                 
		}

		// 读取数据
		private static List<s_pet_info_info_data> readData(SqliteDataReader reader)
		{
			List<s_pet_info_info_data> list = new List<s_pet_info_info_data>();
			while(reader.Read())
			{
				s_pet_info_info_data data = gen_item(reader);
				// A row whose id is already cached leaves the old entry in place, but the list
				// still gets the newly built object, so for that id the list item and dataMap[id]
				// are separate instances.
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
		public static List<s_pet_info_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			// The "*" column list fetches every column, which gen_item needs because it looks up
			// each field by column name.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
			List<s_pet_info_info_data> list = readData(reader);
			return list;
		}
		
		// 通过自定义语句加排序获得对应数据
		public static List<s_pet_info_info_data> GetDataByQuery(string[] col, string[] op, string[] value,
		                                            string[] orderItem, string[] orderOp)
		{
			// orderItem and orderOp are forwarded to SelectWhere alongside the filter; the list
			// keeps the order in which the reader returns rows.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_pet_info_info_data> list = readData(reader);
			return list;
		}

		// 通过自定义语句获得对应数据
		public static List<s_pet_info_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			// start and count are forwarded to SelectWhere with the filter; the rows still pass
			// through readData, so they are cached like any other query result.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_pet_info_info_data> list = readData(reader);
			return list;
		}
		
		// 通过自定义语句加排序获得对应数据
		public static List<s_pet_info_info_data> GetDataByQuery(string[] col, string[] op, string[] value,
		                                            string[] orderItem, string[] orderOp, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_pet_info_info_data> list = readData(reader);
			return list;
		}

		// 读取整张表
		public static void	LoadAllData()
		{
			// Clearing first makes the map mirror the table and keeps the Add below from colliding
			// with ids cached by earlier lookups; a table with two rows sharing an id would still
			// make Add throw.
			UnLoadAllData();
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while(reader.Read())
			{
				s_pet_info_info_data data = gen_item(reader);
				dataMap.Add(data.id, data);
			}
			// 关闭结果集和语句
			App.game.dataBaseMgr.staticDBA.Close();			
		}

		// 填充数据
		private static s_pet_info_info_data gen_item(SqliteDataReader dataReader)
		{
			// 主键ID
			int idTemp = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			// 精灵类型
			int typeTemp = dataReader.GetInt32(dataReader.GetOrdinal("type"));
			// 精灵名字
			int describeTemp = dataReader.GetInt32(dataReader.GetOrdinal("describe"));
			// 精灵抽奖精灵类型
			int lottypeTemp = dataReader.GetInt32(dataReader.GetOrdinal("lottype"));
			// 精灵抽奖精灵名字
			int lotdescribeTemp = dataReader.GetInt32(dataReader.GetOrdinal("lotdescribe"));
			// 精灵模型
			string modelTemp = dataReader.GetString(dataReader.GetOrdinal("model"));
			// 模型大小
			float modelScaleTemp = dataReader.GetFloat(dataReader.GetOrdinal("modelScale"));
			// 特效大小
			float effectScaleTemp = dataReader.GetFloat(dataReader.GetOrdinal("effectScale"));
			// 精灵头像
			string iconTemp = dataReader.GetString(dataReader.GetOrdinal("icon"));
			// 消耗货币类型
			int costTypeTemp = dataReader.GetInt32(dataReader.GetOrdinal("costType"));
			// 购买需要的道具ID
			int itemidTemp = dataReader.GetInt32(dataReader.GetOrdinal("itemid"));
			// 货币
			int valueTemp = dataReader.GetInt32(dataReader.GetOrdinal("value"));
			// 技能
			string skillTemp = dataReader.GetString(dataReader.GetOrdinal("skill"));
			// ai
			string aiTemp = dataReader.GetString(dataReader.GetOrdinal("ai"));
			// 攻击间隔
			float attackrateTemp = dataReader.GetFloat(dataReader.GetOrdinal("attackrate"));
			// 分解 道具ID
			int decompose_itemidTemp = dataReader.GetInt32(dataReader.GetOrdinal("decompose_itemid"));
			// 分解  道具数量
			int decompose_itemid_numberTemp = dataReader.GetInt32(dataReader.GetOrdinal("decompose_itemid_number"));
			// 图鉴培养
			string grow_picTemp = dataReader.GetString(dataReader.GetOrdinal("grow_pic"));

			// Each value above is found by column name, so table column order does not matter, but
			// each column's stored type must suit the getter used for it. The arguments must
			// follow the constructor's parameter order. Many neighbours share a type, such as
			// type, describe, lottype and lotdescribe, which are all int, so swapping two of them
			// compiles and silently fills the wrong fields.
			return new s_pet_info_info_data(idTemp, typeTemp, describeTemp, lottypeTemp, lotdescribeTemp, modelTemp, modelScaleTemp, effectScaleTemp, iconTemp, costTypeTemp, itemidTemp, valueTemp, skillTemp, aiTemp, attackrateTemp, decompose_itemidTemp, decompose_itemid_numberTemp, grow_picTemp);
		}

		// 释放数据
		public static void UnLoadAllData()
		{
			// Only the memory cache is emptied; the table is untouched, and later lookups read
			// rows again on demand.
			dataMap.Clear();
		}

		// 数据定义
		public class s_pet_info_info_data
		{
			// 主键ID
			public readonly int id;
			// 精灵类型
			public readonly int type;
			// 精灵名字
			public readonly int describe;
			// 精灵抽奖精灵类型
			public readonly int lottype;
			// 精灵抽奖精灵名字
			public readonly int lotdescribe;
			// 精灵模型
			public readonly string model;
			// 模型大小
			public readonly float modelScale;
			// 特效大小
			public readonly float effectScale;
			// 精灵头像
			public readonly string icon;
			// 消耗货币类型
			public readonly int costType;
			// 购买需要的道具ID
			public readonly int itemid;
			// 货币
			public readonly int value;
			// 技能
			public readonly string skill;
			// ai
			public readonly string ai;
			// 攻击间隔
			public readonly float attackrate;
			// 分解 道具ID
			public readonly int decompose_itemid;
			// 分解  道具数量
			public readonly int decompose_itemid_number;
			// 图鉴培养
			public readonly string grow_pic;

			// 构造
			public s_pet_info_info_data(
				int id,
				int type,
				int describe,
				int lottype,
				int lotdescribe,
				string model,
				float modelScale,
				float effectScale,
				string icon,
				int costType,
				int itemid,
				int value,
				string skill,
				string ai,
				float attackrate,
				int decompose_itemid,
				int decompose_itemid_number,
				string grow_pic
			)
			{
				// Each field is assigned once here and is readonly afterwards, so an instance
				// never changes after gen_item builds it.
				this.id = id;
				this.type = type;
				this.describe = describe;
				this.lottype = lottype;
				this.lotdescribe = lotdescribe;
				this.model = model;
				this.modelScale = modelScale;
				this.effectScale = effectScale;
				this.icon = icon;
				this.costType = costType;
				this.itemid = itemid;
				this.value = value;
				this.skill = skill;
				this.ai = ai;
				this.attackrate = attackrate;
				this.decompose_itemid = decompose_itemid;
				this.decompose_itemid_number = decompose_itemid_number;
				this.grow_pic = grow_pic;
			}
		}
	}
}
