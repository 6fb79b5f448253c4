/*
 * Reads the s_exp_info table, where each row holds an int id and an int exp, into cached
 * s_exp_info_data objects keyed by id in the static dataMap. Lookups by id check the cache before
 * running a single-row select; query overloads and LoadAllData read through the shared staticDBA,
 * add rows to the cache, and close the connection when done.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;

namespace Seed
{
	internal class s_exp_info
	{
		private const string tableName = "s_exp_info";

		public s_exp_info()
		{
		}
		
		/// <summary>
		/// Read-only id and exp pair, set once in the constructor.
		/// </summary>
		public class s_exp_info_data
		{
			public readonly int id;
			
			public readonly int exp;
			
			public s_exp_info_data(int id, int exp)
			{
				this.id = id;
				this.exp = exp;
			}
		}
		
		/// <summary>
		/// Shared cache; entries stay until UnLoadAllData or LoadAllData clears it.
		/// </summary>
		public static Dictionary<int, s_exp_info_data> dataMap = new Dictionary<int, s_exp_info_data>();
		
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
		/// Example: idParm 5 becomes the condition id = "5"; only the first matching row is read
		/// and cached.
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
			dataMap.Add(data.id, data);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}
		
		/// <summary>
		/// On a cache miss AddData runs; if that also fails, the miss is logged and null is
		/// returned.
		/// </summary>
		public static s_exp_info_data GetDataById(int id)
		{
			if (!dataMap.ContainsKey(id) && !AddData(id))
			{
				Debuger.Log("this id cant be found: " + id);
				return null;
			}
			return dataMap[id];
		}
		
		/// <summary>
		/// Rows with ids that are already cached keep their existing dataMap entry; every row read
		/// still goes into the list.
		/// </summary>
		private static List<s_exp_info_data> readData(SqliteDataReader reader)
		{
			var list = new List<s_exp_info_data>();
			while (reader.Read())
			{
				var data = gen_item(reader);
				if (!dataMap.ContainsKey(data.id))
				{
					dataMap.Add(data.id, data);
				}
				list.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return list;
		}
		
		public static List<s_exp_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]
			{
				"*"
			}, col, op, value);
			var list = readData(reader);
			return list;
		}
		
		public static List<s_exp_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
			var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]
			{
				"*"
			}, col, op, value, orderItem, orderOp);
			var list = readData(reader);
			return list;
		}
		
		/// <summary>
		/// start and count are forwarded unchanged to SelectWhere.
		/// </summary>
		public static List<s_exp_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[]
			{
				"*"
			}, col, op, value, start, count);
			var list = readData(reader);
			return list;
		}
		
		public static List<s_exp_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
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
			// Clearing first keeps Dictionary.Add from throwing on ids that are already cached.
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
		/// Both columns are read as Int32 by name.
		/// </summary>
		private static s_exp_info_data gen_item(SqliteDataReader dataReader)
		{
			var id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			var exp = dataReader.GetInt32(dataReader.GetOrdinal("exp"));
			s_exp_info_data data = new s_exp_info_data(id, exp);
			return data;
		}
		
		public static void UnLoadAllData()
		{
			dataMap.Clear();
		}
	}
}
