/// <summary>
/// Auto Generate From Tool
/// </summary>


using UnityEngine;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System;
using Seed;
using Rennolia.Game;

namespace Seed
{
	/// <summary>
	/// Caches rows from the s_npc_multiple_info table in the static dataMap, keyed by id.
	/// GetDataById fetches a missing id with a single-row select, the GetDataByQuery overloads pass
	/// caller filters to SelectWhere and store any unseen ids, and LoadAllData swaps in the entire
	/// table. gen_item converts the current reader row into an s_npc_multiple_info_data whose stat
	/// columns are floats.
	/// </summary>
	class s_npc_multiple_info
	{
		// 表名
		private const string tableName="s_npc_multiple_info";
		
		public s_npc_multiple_info (){
			
		}
		
		
		// Static data
		public static Dictionary<int, s_npc_multiple_info_data> dataMap = new Dictionary<int, s_npc_multiple_info_data>();

		// row count
		public static int GetDataCount()
		{
			// Database count of the whole table, unaffected by the cache.
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}
		
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return count;
		}
		
		// search the specific data and add it to dataMap
		private static bool AddData(int idParm)
		{
			string strid = Convert.ToString(idParm);
			string[] cols={"id"};
			string[] ops={"="}; 
			// One-element parallel arrays express the single condition on id. For example, id 250
			// gives {"id"}, {"="}, {"250"}.
			string[] values={strid}; 
			
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"},cols, ops, values);
			
			// A false Read means no row carries that id, so the method reports failure.
			if (!reader.Read())
			{
				return false;
			}
			
			s_npc_multiple_info_data data = gen_item(reader);
			dataMap.Add(data.id, data);
			
			App.game.dataBaseMgr.staticDBA.Close();
			
			return true;
		}
		
		public static s_npc_multiple_info_data GetDataById(int id)
		{
			// Cache first: a hit skips the database entirely, and a miss costs one select.
			if (!dataMap.ContainsKey(id))
			{	
				if (!AddData(id))
				{
					// Misses are not remembered, so asking again for the same unknown id repeats
					// the select and this log.
					Debuger.Log("this id cant be found: "+id);
					return null;
				}
			}
			
			return dataMap[id];
		}
		private static List<s_npc_multiple_info_data> readData(SqliteDataReader reader)
		{
			List<s_npc_multiple_info_data> list = new List<s_npc_multiple_info_data>();
			while (reader.Read())
			{
				s_npc_multiple_info_data data = gen_item(reader);
                // If a query returns id 5 while dataMap already holds id 5, the older object stays
                // cached and the newer one goes only into the list.
                if (!dataMap.ContainsKey(data.id))
                {
				    dataMap.Add(data.id, data);
                }

				list.Add(data);
			}
			// The reader is read to the end before Close, so every row reaches the list.
			App.game.dataBaseMgr.staticDBA.Close();
			
			return list;
		}
		
		public static List<s_npc_multiple_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"},col, op, value);

		    List<s_npc_multiple_info_data> list = readData(reader);

		    return list;
		}
		
		public static List<s_npc_multiple_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
            // orderItem and orderOp are passed to SelectWhere unchanged. Caching works as in the
            // other overloads.
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);

            List<s_npc_multiple_info_data> list = readData(reader);

            return list;
		}
		
		public static List<s_npc_multiple_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);

            List<s_npc_multiple_info_data> list = readData(reader);

            return list;
		}
		
		public static List<s_npc_multiple_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
		{
            // Combines the ordering arguments and start/count in one SelectWhere call.
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);

            List<s_npc_multiple_info_data> list = readData(reader);

            return list;
		}
		
		public static void LoadAllData()
		{
			// Clears first so that ids loaded earlier do not make the Add below throw a
			// duplicate-key ArgumentException.
			UnLoadAllData();
			
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

			while (reader.Read())
			{
				s_npc_multiple_info_data data = gen_item(reader);
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

        // 生成数据
		private static s_npc_multiple_info_data gen_item(SqliteDataReader dataReader)
		{
			int _id =	dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int _level =	dataReader.GetInt32(dataReader.GetOrdinal("level"));
			int _star =	dataReader.GetInt32(dataReader.GetOrdinal("star"));
			// From hp onward every stat column is read as a float, unlike the integer stats read
			// for s_npc_info.
			float _hp =	dataReader.GetFloat(dataReader.GetOrdinal("hp"));
			float _damage =	dataReader.GetFloat(dataReader.GetOrdinal("damage"));
			float _armor =	dataReader.GetFloat(dataReader.GetOrdinal("armor"));
			float _hit =	dataReader.GetFloat(dataReader.GetOrdinal("hit"));
			float _dodge =	dataReader.GetFloat(dataReader.GetOrdinal("dodge"));
			float _criticalStrike =	dataReader.GetFloat(dataReader.GetOrdinal("criticalStrike"));
			float _resilience =	dataReader.GetFloat(dataReader.GetOrdinal("resilience"));
			float _mp =	dataReader.GetFloat(dataReader.GetOrdinal("mp"));
			float _criticalStrikeHurt =	dataReader.GetFloat(dataReader.GetOrdinal("criticalStrikeHurt"));
			// Argument order must match the constructor parameter list.
			return new s_npc_multiple_info_data(_id,_level,_star,_hp,_damage,_armor,_hit,_dodge,_criticalStrike,_resilience,_mp,_criticalStrikeHurt );
		}

        // Clear all data
		public static void UnLoadAllData()
		{
			// Removes all cached rows; later lookups reload them lazily.
			dataMap.Clear();	
		}
		
		/// <summary>
		/// Row object: id, level and star are integers and the remaining fields are floats, all
		/// fixed at construction.
		/// </summary>
		public class s_npc_multiple_info_data
		{
			public readonly int id; //id
public readonly int level; //等级
public readonly int star; //星级
public readonly float hp; //生命
public readonly float damage; //攻击
public readonly float armor; //防御
public readonly float hit; //命中
public readonly float dodge; //闪避
public readonly float criticalStrike; //暴击
public readonly float resilience; //韧性
public readonly float mp; //蓝（尚未定义）
public readonly float criticalStrikeHurt; //暴击伤害
			
			
			public s_npc_multiple_info_data(int id,int level,int star,float hp,float damage,float armor,float hit,float dodge,float criticalStrike,float resilience,float mp,float criticalStrikeHurt)
			{
				this.id=id;
this.level=level;
this.star=star;
this.hp=hp;
this.damage=damage;
this.armor=armor;
this.hit=hit;
this.dodge=dodge;
this.criticalStrike=criticalStrike;
this.resilience=resilience;
this.mp=mp;
this.criticalStrikeHurt=criticalStrikeHurt;
			}
		}
	}
}
