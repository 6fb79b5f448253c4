/*
 * Reads the 19-column s_expression_info table into read-only s_expression_info_data objects and
 * caches them in the static dataMap by id. GetDataById serves from the cache and falls back to a
 * single-row select through AddData. The GetDataByQuery overloads pass filter, order and paging
 * arguments to staticDBA and add rows they have not yet seen to the cache. LoadAllData clears the
 * cache and refills it from the full table, and every read closes staticDBA after consuming the
 * reader.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;

namespace Seed
{
	internal class s_expression_info
	{
		private const string tableName = "s_expression_info";

		public s_expression_info()
		{
		}
		
		/// <summary>
		/// One table row; image is held as a string, while name and the remaining fields are
		/// integers, set once in the constructor.
		/// </summary>
		public class s_expression_info_data
		{
			public readonly int id;
			
			public readonly int requireCareer;
			
			public readonly string image;
			
			public readonly int name;
			
			public readonly int stepNum;
			
			public readonly int value01;
			
			public readonly int value02;
			
			public readonly int number;
			
			public readonly int damage;
			
			public readonly int magicPower;
			
			public readonly int armor;
			
			public readonly int magicDefence;
			
			public readonly int hp;
			
			public readonly int manaRegen;
			
			public readonly int hit;
			
			public readonly int dodge;
			
			public readonly int criticalStrike;
			
			public readonly int resilience;
			
			public readonly int fighting;
			
			/// <summary>
			/// Argument order matches the order gen_item reads columns in, so a new column must be
			/// added here, in the field list and in gen_item together.
			/// </summary>
			public s_expression_info_data(int id, int requireCareer, string image, int name, int stepNum, int value01, int value02, int number, int damage, int magicPower, int armor, int magicDefence, int hp, int manaRegen, int hit, int dodge, int criticalStrike, int resilience, int fighting)
			{
				this.id = id;
				this.requireCareer = requireCareer;
				this.image = image;
				this.name = name;
				this.stepNum = stepNum;
				this.value01 = value01;
				this.value02 = value02;
				this.number = number;
				this.damage = damage;
				this.magicPower = magicPower;
				this.armor = armor;
				this.magicDefence = magicDefence;
				this.hp = hp;
				this.manaRegen = manaRegen;
				this.hit = hit;
				this.dodge = dodge;
				this.criticalStrike = criticalStrike;
				this.resilience = resilience;
				this.fighting = fighting;
			}
		}
		
		/// <summary>
		/// Public static cache shared by every lookup; a row cached by a query is returned later by
		/// GetDataById without reading the database.
		/// </summary>
		public static Dictionary<int, s_expression_info_data> dataMap = new Dictionary<int, s_expression_info_data>();
		
		/// <summary>
		/// Counts rows in the database table, not in dataMap.
		/// </summary>
		public static int GetDataCount()
		{
			var rowCount = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return rowCount;
		}
		
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			var rowCount = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return rowCount;
		}
		
		/// <summary>
		/// Example: idParm 12 becomes SelectWhere(tableName, ["*"], ["id"], ["="], ["12"]). With no
		/// match it returns false and adds nothing; otherwise the first row is built, cached and
		/// the connection closed.
		/// </summary>
		private static bool AddData(int idParm)
		{
			var text = Convert.ToString(idParm);
			var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]
			{
				"*"
			}, new[]
			{
				"id"
			}, new[]
			{
				"="
			}, new[]
			{
				text
			});
			if (!reader.Read())
			{
				return false;
			}
			var data = gen_item(reader);
			// Safe from a duplicate-key exception because GetDataById calls this only when the id
			// is not cached.
			dataMap.Add(data.id, data);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}
		
		/// <summary>
		/// The &amp;&amp; short-circuits, so the database is queried only on a cache miss; callers
		/// must handle the null that comes back when the id does not exist.
		/// </summary>
		public static s_expression_info_data GetDataById(int id)
		{
			if (!dataMap.ContainsKey(id) && !AddData(id))
			{
				Debuger.Log("this id cant be found: " + id);
				return null;
			}
			return dataMap[id];
		}
		
		/// <summary>
		/// An id that is already cached keeps its existing object in dataMap, so the returned list
		/// may contain a separate instance with the same values.
		/// </summary>
		private static List<s_expression_info_data> readData(SqliteDataReader reader)
		{
			var list = new List<s_expression_info_data>();
			while (reader.Read())
			{
				var data = gen_item(reader);
				if (!dataMap.ContainsKey(data.id))
				{
					dataMap.Add(data.id, data);
				}
				list.Add(data);
			}
			// Closed after the loop, since rows are read from the open reader.
			App.game.dataBaseMgr.staticDBA.Close();
			return list;
		}
		
		/// <summary>
		/// Returns an empty list, not null, when nothing matches.
		/// </summary>
		public static List<s_expression_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]
			{
				"*"
			}, col, op, value);
			var list = readData(reader);
			return list;
		}
		
		public static List<s_expression_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
			var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]
			{
				"*"
			}, col, op, value, orderItem, orderOp);
			var list = readData(reader);
			return list;
		}
		
		public static List<s_expression_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]
			{
				"*"
			}, col, op, value, start, count);
			var list = readData(reader);
			return list;
		}
		
		/// <summary>
		/// Filter, sort and start/count limits are all forwarded to a single SelectWhere call.
		/// </summary>
		public static List<s_expression_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
		{
			var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]
			{
				"*"
			}, col, op, value, orderItem, orderOp, start, count);
			var list = readData(reader);
			return list;
		}
		
		public static void LoadAllData()
		{
			// Clearing first stops Add from throwing on ids cached earlier; a repeated id within
			// the table would still throw.
			UnLoadAllData();
			var reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while (reader.Read())
			{
				var data = gen_item(reader);
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}
		
		/// <summary>
		/// Reads columns by name, so every one of the 19 names must exist in the table; image uses
		/// GetString and every other column uses GetInt32.
		/// </summary>
		private static s_expression_info_data gen_item(SqliteDataReader dataReader)
		{
			var id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			var requireCareer = dataReader.GetInt32(dataReader.GetOrdinal("requireCareer"));
			var image = dataReader.GetString(dataReader.GetOrdinal("image"));
			var name = dataReader.GetInt32(dataReader.GetOrdinal("name"));
			var stepNum = dataReader.GetInt32(dataReader.GetOrdinal("stepNum"));
			var value01 = dataReader.GetInt32(dataReader.GetOrdinal("value01"));
			var value02 = dataReader.GetInt32(dataReader.GetOrdinal("value02"));
			var number = dataReader.GetInt32(dataReader.GetOrdinal("number"));
			var damage = dataReader.GetInt32(dataReader.GetOrdinal("damage"));
			var magicPower = dataReader.GetInt32(dataReader.GetOrdinal("magicPower"));
			var armor = dataReader.GetInt32(dataReader.GetOrdinal("armor"));
			var magicDefence = dataReader.GetInt32(dataReader.GetOrdinal("magicDefence"));
			var hp = dataReader.GetInt32(dataReader.GetOrdinal("hp"));
			var manaRegen = dataReader.GetInt32(dataReader.GetOrdinal("manaRegen"));
			var hit = dataReader.GetInt32(dataReader.GetOrdinal("hit"));
			var dodge = dataReader.GetInt32(dataReader.GetOrdinal("dodge"));
			var criticalStrike = dataReader.GetInt32(dataReader.GetOrdinal("criticalStrike"));
			var resilience = dataReader.GetInt32(dataReader.GetOrdinal("resilience"));
			var fighting = dataReader.GetInt32(dataReader.GetOrdinal("fighting"));
			s_expression_info_data data = new s_expression_info_data(id, requireCareer, image, name, stepNum, value01, value02, number, damage, magicPower, armor, magicDefence, hp, manaRegen, hit, dodge, criticalStrike, resilience, fighting);
			return data;
		}
		
		/// <summary>
		/// Clears only the in-memory cache; the table is untouched, and later lookups reload rows
		/// from it.
		/// </summary>
		public static void UnLoadAllData()
		{
			dataMap.Clear();
		}
	}
}
