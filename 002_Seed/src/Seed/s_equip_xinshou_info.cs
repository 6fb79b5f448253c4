/*
 * Reads rows of the s_equip_xinshou_info SQLite table into read-only s_equip_xinshou_info_data
 * objects and caches them in the static dataMap, keyed by id. Callers can preload the whole table
 * with LoadAllData, or let GetDataById fetch a single row through AddData the first time it is
 * asked for. The GetDataByQuery overloads run filtered, sorted or paged selects and add any new
 * rows to the same cache. Every read goes through App.game.dataBaseMgr.staticDBA, which is closed
 * once rows have been read from it.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;

namespace Seed
{
	internal class s_equip_xinshou_info
	{
		/// <summary>
		/// Passed to every staticDBA call; each selected row must carry all 24 columns that
		/// gen_item reads by name.
		/// </summary>
		private const string tableName = "s_equip_xinshou_info";

		public s_equip_xinshou_info()
		{
		}
		
		/// <summary>
		/// One table row held as read-only integers that are set once in the constructor; the same
		/// instance can sit in dataMap and in a returned list.
		/// </summary>
		public class s_equip_xinshou_info_data
		{
			public readonly int id;

			public readonly int profession;

			public readonly int weapon;

			public readonly int ring;

			public readonly int head;

			public readonly int chest;

			public readonly int shoes;

			public readonly int necklace;

			public readonly int skill1;

			public readonly int skill2;

			public readonly int skill3;

			public readonly int skill4;

			public readonly int damage;

			public readonly int armor;

			public readonly int hp;

			public readonly int mp;

			public readonly int manaRegen;

			public readonly int hit;

			public readonly int dodge;

			public readonly int criticalStrike;

			public readonly int resilience;

			public readonly int criticalStrikeHurt;

			public readonly int movementSpeed;

			public readonly int wing;

			/// <summary>
			/// Arguments follow the order gen_item reads them in, so a new column means changing
			/// this signature, the field list and gen_item together.
			/// </summary>
			public s_equip_xinshou_info_data(int id, int profession, int weapon, int ring, int head, int chest, int shoes, int necklace, int skill1, int skill2, int skill3, int skill4, int damage, int armor, int hp, int mp, int manaRegen, int hit, int dodge, int criticalStrike, int resilience, int criticalStrikeHurt, int movementSpeed, int wing)
			{
				this.id = id;
				this.profession = profession;
				this.weapon = weapon;
				this.ring = ring;
				this.head = head;
				this.chest = chest;
				this.shoes = shoes;
				this.necklace = necklace;
				this.skill1 = skill1;
				this.skill2 = skill2;
				this.skill3 = skill3;
				this.skill4 = skill4;
				this.damage = damage;
				this.armor = armor;
				this.hp = hp;
				this.mp = mp;
				this.manaRegen = manaRegen;
				this.hit = hit;
				this.dodge = dodge;
				this.criticalStrike = criticalStrike;
				this.resilience = resilience;
				this.criticalStrikeHurt = criticalStrikeHurt;
				this.movementSpeed = movementSpeed;
				this.wing = wing;
			}
		}
		
		/// <summary>
		/// Cache of rows already read, keyed by id; being public and static, it is shared by every
		/// lookup path and every caller.
		/// </summary>
		public static Dictionary<int, s_equip_xinshou_info_data> dataMap = new Dictionary<int, s_equip_xinshou_info_data>();
		
		/// <summary>
		/// Counts rows in the table itself, so the result does not depend on what dataMap holds.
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
		/// Example: idParm 1001 becomes the condition column "id", operator "=", value "1001". If
		/// no row matches, it returns false and caches nothing; otherwise gen_item builds the first
		/// row, stores it and closes the connection.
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
			// Add cannot collide here because GetDataById calls this only after ContainsKey has
			// failed.
			dataMap.Add(data.id, data);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}
		
		/// <summary>
		/// The &amp;&amp; short-circuits, so AddData runs only on a cache miss; when neither the
		/// cache nor the table has the id it logs and returns null, which callers must check for.
		/// </summary>
		public static s_equip_xinshou_info_data GetDataById(int id)
		{
			if (!dataMap.ContainsKey(id) && !AddData(id))
			{
				Debuger.Log("this id cant be found: " + id);
				return null;
			}
			return dataMap[id];
		}
		
		/// <summary>
		/// A row whose id is already cached does not replace the cached object, so the list may
		/// hold a newly built instance with equal values.
		/// </summary>
		private static List<s_equip_xinshou_info_data> readData(SqliteDataReader reader)
		{
			var list = new List<s_equip_xinshou_info_data>();
			while (reader.Read())
			{
				var data = gen_item(reader);
				if (!dataMap.ContainsKey(data.id))
				{
					dataMap.Add(data.id, data);
				}
				list.Add(data);
			}
			// Closed only after the loop, because the rows are read from the still-open reader.
			App.game.dataBaseMgr.staticDBA.Close();
			return list;
		}
		
		/// <summary>
		/// When no row matches, the query arguments are logged and an empty list, not null, is
		/// returned.
		/// </summary>
		public static List<s_equip_xinshou_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]
			{
				"*"
			}, col, op, value);
			var list = readData(reader);
			if (list.Count == 0)
			{
				Debuger.Log(string.Concat(new object[]
				{
					"tableName:s_equip_xinshou_info  col:",
					col,
					"  op:",
					op,
					"  value:",
					value
				}));
			}
			return list;
		}
		
		/// <summary>
		/// orderItem and orderOp go to SelectWhere to sort the matching rows.
		/// </summary>
		public static List<s_equip_xinshou_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
			var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]
			{
				"*"
			}, col, op, value, orderItem, orderOp);
			var list = readData(reader);
			if (list.Count == 0)
			{
				Debuger.Log(string.Concat(new object[]
				{
					"tableName:s_equip_xinshou_info  col:",
					col,
					"  op:",
					op,
					"  value:",
					value,
					"  orderItem:",
					orderItem,
					"  orderOp:",
					orderOp
				}));
			}
			return list;
		}
		
		/// <summary>
		/// start and count are passed unchanged to SelectWhere to limit which matching rows come
		/// back.
		/// </summary>
		public static List<s_equip_xinshou_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]
			{
				"*"
			}, col, op, value, start, count);
			var list = readData(reader);
			if (list.Count == 0)
			{
				Debuger.Log(string.Concat(new object[]
				{
					"tableName:s_equip_xinshou_info  col:",
					col,
					"  op:",
					op,
					"  value:",
					value,
					"  start:",
					start,
					"  count:",
					count
				}));
			}
			return list;
		}
		
		public static List<s_equip_xinshou_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
		{
			var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]
			{
				"*"
			}, col, op, value, orderItem, orderOp, start, count);
			var list = readData(reader);
			if (list.Count == 0)
			{
				Debuger.Log(string.Concat(new object[]
				{
					"tableName:s_equip_xinshou_info  col:",
					col,
					"  op:",
					op,
					"  value:",
					value,
					"  orderItem:",
					orderItem,
					"  orderOp:",
					orderOp,
					"  start:",
					start,
					"  count:",
					count
				}));
			}
			return list;
		}
		
		public static void LoadAllData()
		{
			// Clearing first stops Dictionary.Add below from throwing on ids that earlier lookups
			// already cached; an id repeated within the table would still throw.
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
		/// Columns are looked up by name through GetOrdinal, so their order in the table does not
		/// matter, but each name must exist.
		/// </summary>
		private static s_equip_xinshou_info_data gen_item(SqliteDataReader dataReader)
		{
			var id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			var profession = dataReader.GetInt32(dataReader.GetOrdinal("profession"));
			var weapon = dataReader.GetInt32(dataReader.GetOrdinal("weapon"));
			var ring = dataReader.GetInt32(dataReader.GetOrdinal("ring"));
			var head = dataReader.GetInt32(dataReader.GetOrdinal("head"));
			var chest = dataReader.GetInt32(dataReader.GetOrdinal("chest"));
			var shoes = dataReader.GetInt32(dataReader.GetOrdinal("shoes"));
			var necklace = dataReader.GetInt32(dataReader.GetOrdinal("necklace"));
			var skill1 = dataReader.GetInt32(dataReader.GetOrdinal("skill1"));
			var skill2 = dataReader.GetInt32(dataReader.GetOrdinal("skill2"));
			var skill3 = dataReader.GetInt32(dataReader.GetOrdinal("skill3"));
			var skill4 = dataReader.GetInt32(dataReader.GetOrdinal("skill4"));
			var damage = dataReader.GetInt32(dataReader.GetOrdinal("damage"));
			var armor = dataReader.GetInt32(dataReader.GetOrdinal("armor"));
			var hp = dataReader.GetInt32(dataReader.GetOrdinal("hp"));
			var mp = dataReader.GetInt32(dataReader.GetOrdinal("mp"));
			var manaRegen = dataReader.GetInt32(dataReader.GetOrdinal("manaRegen"));
			var hit = dataReader.GetInt32(dataReader.GetOrdinal("hit"));
			var dodge = dataReader.GetInt32(dataReader.GetOrdinal("dodge"));
			var criticalStrike = dataReader.GetInt32(dataReader.GetOrdinal("criticalStrike"));
			var resilience = dataReader.GetInt32(dataReader.GetOrdinal("resilience"));
			var criticalStrikeHurt = dataReader.GetInt32(dataReader.GetOrdinal("criticalStrikeHurt"));
			var movementSpeed = dataReader.GetInt32(dataReader.GetOrdinal("movementSpeed"));
			var wing = dataReader.GetInt32(dataReader.GetOrdinal("wing"));
			s_equip_xinshou_info_data data = new s_equip_xinshou_info_data(id, profession, weapon, ring, head, chest, shoes, necklace, skill1, skill2, skill3, skill4, damage, armor, hp, mp, manaRegen, hit, dodge, criticalStrike, resilience, criticalStrikeHurt, movementSpeed, wing);
			return data;
		}
		
		/// <summary>
		/// Empties only the cache; after this, GetDataById reloads rows one at a time from the
		/// database.
		/// </summary>
		public static void UnLoadAllData()
		{
			dataMap.Clear();
		}
	}
}
