/*
 * Serves rows of the s_title_info table as immutable s_title_info_data objects and caches them in
 * the static dataMap under their id. GetDataById fills the cache one row at a time through
 * AddData. The GetDataByQuery overloads pass filters to staticDBA.SelectWhere and hand the reader
 * to readData. LoadAllData replaces the whole cache with the full table. Every path builds objects
 * with gen_item and calls staticDBA.Close once its rows are read.
 */
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;

namespace Seed{
	class s_title_info{
		private const string tableName = "s_title_info";
		// key is id, value is the data
		public static Dictionary<int, s_title_info_data> dataMap = new Dictionary<int, s_title_info_data>();

		//获取数据表行数
		public static int GetDataCount(){
			// Counts rows in the table itself, so the result does not depend on how much of
			// dataMap has been loaded.
			int result = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return result;
		}

		public static int GetDataCount(string[] col, string[] op, string[] value) {
			// col, op and value are parallel arrays with one entry per condition, in the same
			// shape AddData uses: {"id"}, {"="}, {"7"}.
			int result = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return result;
		}

		private static bool AddData(int idParm) {
			string idStr = Convert.ToString(idParm);
			// Looks up a single row with the condition id = idParm; for an idParm of 7 the value
			// array is {"7"}.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { idStr });
			// When no row matches, this returns false and leaves dataMap unchanged.
			if (!reader.Read()) {
				return false;
			}
			s_title_info_data mData = gen_item(reader);
			// Dictionary.Add throws on an existing key, and this line is only reached from
			// GetDataById after ContainsKey has returned false.
			dataMap.Add(mData.id, mData);
			App.game.dataBaseMgr.staticDBA.Close ();
			return true;
		}

		public static s_title_info_data GetDataById(int id) {
			// A cache miss costs one database query; later calls with the same id are served from
			// dataMap.
			if (!dataMap.ContainsKey(id)) {
				if (!AddData(id)) {
					// Callers get null for an id found neither in dataMap nor in the table, and
					// must check for it.
					Debuger.Log("this id cant be found: " + id);
					return null;
				}
			}
			return dataMap[id];
		}
		/// <summary>
		/// Reads the data.
		/// </summary>
		/// <returns>The data.</returns>
		/// <param name="reader">Reader.</param>
		private static List<s_title_info_data> readData(SqliteDataReader reader){
			List<s_title_info_data> result = new List<s_title_info_data> ();
			while (reader.Read()) {
				s_title_info_data data = gen_item(reader);			
				// A row whose id is already cached does not replace the cached object, but the
				// fresh object still goes into the result. The returned item and dataMap[id] can
				// therefore be different instances.
				if(!dataMap.ContainsKey(data.id)){
					dataMap.Add(data.id, data);
				}
				result.Add(data);				
			}
			// Called only after the loop has consumed every row of the reader.
			App.game.dataBaseMgr.staticDBA.Close ();
				
			return result;
		}
		
		public static List<s_title_info_data> GetDataByQuery(string[] col, string[] op, string[] value){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value);
			List<s_title_info_data> result = readData(reader);
			return result;
		}

		/// <summary>
		/// orderItem and orderOp are passed to SelectWhere unchanged, and the list keeps the order
		/// in which the reader yields rows.
		/// </summary>
		public static List<s_title_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_title_info_data> result = readData(reader);
			return result;
		}

		public static List<s_title_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_title_info_data> result = readData(reader);
			return result;
		}

		public static List<s_title_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count){
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_title_info_data> result = readData(reader);
			return result;
		}

		public static void LoadAllData() {
			// Clearing comes first because rows cached earlier by GetDataById or readData would
			// make the Add below throw on their ids.
			UnLoadAllData ();
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable (tableName);
			while (reader.Read()) {
				s_title_info_data data = gen_item(reader);
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close ();
		}

		/// <summary>
		/// Finds each column by name through GetOrdinal, so the column order in the table does not
		/// matter. Every listed column must exist and hold a non-null value of the type read.
		/// </summary>
		private static s_title_info_data gen_item(SqliteDataReader dataReader){
				int id = dataReader.GetInt32 (dataReader.GetOrdinal ("id"));
				int table_type = dataReader.GetInt32 (dataReader.GetOrdinal ("table_type"));
				int describe1 = dataReader.GetInt32 (dataReader.GetOrdinal ("describe1"));
				int requireCareer = dataReader.GetInt32 (dataReader.GetOrdinal ("requireCareer"));
				int type = dataReader.GetInt32 (dataReader.GetOrdinal ("type"));
				string condition = dataReader.GetString (dataReader.GetOrdinal ("condition"));
				int describe3 = dataReader.GetInt32 (dataReader.GetOrdinal ("describe3"));
				int titile_type = dataReader.GetInt32 (dataReader.GetOrdinal ("titile_type"));
				string describe2 = dataReader.GetString (dataReader.GetOrdinal ("describe2"));
				int time = dataReader.GetInt32 (dataReader.GetOrdinal ("time"));
				string properties = dataReader.GetString (dataReader.GetOrdinal ("properties"));
				string propertiesValue = dataReader.GetString (dataReader.GetOrdinal ("propertiesValue"));
				int fighting = dataReader.GetInt32 (dataReader.GetOrdinal ("fighting"));
			// The arguments are positional and several share a type, so they must stay in the
			// constructor's parameter order; a swap would still compile.
			s_title_info_data data = new s_title_info_data(id, table_type, describe1, requireCareer, type, condition, describe3, titile_type, describe2, time, properties, propertiesValue, fighting);
			return data;
		}

		public static void UnLoadAllData() {
			dataMap.Clear ();
		}

		/*excel表格字段说明
		 * 
			编号	
			static_id	
			table_type	类型
			describe1	相关任务
			requireCareer	职业限制
			type	类型
			condition	条件
			describe3	成就名称
			titile_type	称号类型
			describe2	成就描述
			time	有效时间
			properties	属性
			propertiesValue	属性值
			fighting	战斗力

		 */

		public class s_title_info_data {
			/// <summary>
			/// All fields are readonly, so one instance can be shared between dataMap and every
			/// caller without being changed.
			/// </summary>
			public readonly int id;
			public readonly int table_type;
			public readonly int describe1;
			public readonly int requireCareer;
			public readonly int type;
			public readonly string condition;
			public readonly int describe3;
			public readonly int titile_type;
			public readonly string describe2;
			public readonly int time;
			public readonly string properties;
			public readonly string propertiesValue;
			public readonly int fighting;
			public s_title_info_data(int id,
					int table_type,
					int describe1,
					int requireCareer,
					int type,
					string condition,
					int describe3,
					int titile_type,
					string describe2,
					int time,
					string properties,
					string propertiesValue,
					int fighting){
				this.id = id;
				this.table_type = table_type;
				this.describe1 = describe1;
				this.requireCareer = requireCareer;
				this.type = type;
				this.condition = condition;
				this.describe3 = describe3;
				this.titile_type = titile_type;
				this.describe2 = describe2;
				this.time = time;
				this.properties = properties;
				this.propertiesValue = propertiesValue;
				this.fighting = fighting;
			}
		}
	}
}
