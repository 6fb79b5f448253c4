/*
 * Caches rows of the s_cameraRoam_info SQLite table as readonly records keyed by id in a public
 * static dictionary. A lookup by id checks the cache and, on a miss, selects that single row
 * through AddData. The query overloads read filtered, ordered or paged selects and add unseen rows
 * to the cache, while LoadAllData clears it and reloads the full table. All paths convert reader
 * rows with gen_item, which maps sixteen integer columns into the record.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed {
	class s_cameraRoam_info {
		const string tableName = "s_cameraRoam_info";
		/// <summary>
		/// All sixteen fields are ints, including the isBeginCameraPos and isEndCameraPos flags, so
		/// callers test those as numbers rather than booleans.
		/// </summary>
		public class s_cameraRoam_info_data {
			public readonly int id;
			public readonly int x;
			public readonly int y;
			public readonly int z;
			public readonly int eulerX;
			public readonly int eulerY;
			public readonly int eulerZ;
			public readonly int time;
			public readonly int groupId;
			public readonly int targetX;
			public readonly int targetY;
			public readonly int targetZ;
			public readonly int isBeginCameraPos;
			public readonly int beginCameraTime;
			public readonly int isEndCameraPos;
			public readonly int endCameraTime;
		
			public s_cameraRoam_info_data(int id, int x, int y, int z, int eulerX, int eulerY, int eulerZ, int time, int groupId, int targetX, int targetY, int targetZ, int isBeginCameraPos, int beginCameraTime, int isEndCameraPos, int endCameraTime){
				
				this.id = id;
				this.x = x;
				this.y = y;
				this.z = z;
				this.eulerX = eulerX;
				this.eulerY = eulerY;
				this.eulerZ = eulerZ;
				this.time = time;
				this.groupId = groupId;
				this.targetX = targetX;
				this.targetY = targetY;
				this.targetZ = targetZ;
				this.isBeginCameraPos = isBeginCameraPos;
				this.beginCameraTime = beginCameraTime;
				this.isEndCameraPos = isEndCameraPos;
				this.endCameraTime = endCameraTime;
			}
		}
		public s_cameraRoam_info() {
		}
		/// <summary>
		/// Static and public, so every caller shares one cache; it holds only rows loaded so far by
		/// lookups, queries or LoadAllData.
		/// </summary>
		public static Dictionary<int, s_cameraRoam_info.s_cameraRoam_info_data> dataMap = new Dictionary<int, s_cameraRoam_info.s_cameraRoam_info_data>();
		public static int GetDataCount() {
			int rowCount = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return rowCount;
		}
		/// <summary>
		/// The parallel col, op and value arrays are passed straight to GetRowCount; the count
		/// comes from the database and ignores dataMap.
		/// </summary>
		public static int GetDataCount(string[] col, string[] op, string[] value) {
			int rowCount = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return rowCount;
		}
		static bool AddData(int idParm) {
			// SelectWhere takes string values, so the id is converted (12 becomes "12") and
			// matched with "=" on the id column.
			string value = Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { value });
			if (!reader.Read()) {
				return false;
			}
			s_cameraRoam_info.s_cameraRoam_info_data item = gen_item(reader);
			// Reached only after GetDataById saw a miss, so this key is new and Add cannot throw.
			dataMap.Add(item.id, item);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}
		public static s_cameraRoam_info.s_cameraRoam_info_data GetDataById(int id) {
			// Short-circuit order matters: AddData runs only when the id is not cached. If both
			// the cache and the table lack the id, the miss is logged and null returned, so
			// callers must check for null.
			if (!dataMap.ContainsKey(id) && !AddData(id)) {
				Debuger.Log("this id cant be found: " + id);
				return null;
			}
			return dataMap[id];
		}
		static List<s_cameraRoam_info.s_cameraRoam_info_data> readData(SqliteDataReader reader) {
			List<s_cameraRoam_info.s_cameraRoam_info_data> retArray = new List<s_cameraRoam_info.s_cameraRoam_info_data>();
			while (reader.Read()) {
				s_cameraRoam_info.s_cameraRoam_info_data item = gen_item(reader);
				// An id already cached keeps its old instance in dataMap, while the new item is
				// still returned in the list.
				if (!dataMap.ContainsKey(item.id)) {
					dataMap.Add(item.id, item);
				}
				retArray.Add(item);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return retArray;
		}
		public static List<s_cameraRoam_info.s_cameraRoam_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);
			List<s_cameraRoam_info.s_cameraRoam_info_data> retArray = readData(reader);
			return retArray;
		}
		/// <summary>
		/// orderItem and orderOp are forwarded with the filter arrays to SelectWhere; rows are
		/// appended in the order that select yields them.
		/// </summary>
		public static List<s_cameraRoam_info.s_cameraRoam_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);
			List<s_cameraRoam_info.s_cameraRoam_info_data> retArray = readData(reader);
			return retArray;
		}
		/// <summary>
		/// start and count are forwarded to SelectWhere with the filter; as with every overload,
		/// the rows read also fill the cache.
		/// </summary>
		public static List<s_cameraRoam_info.s_cameraRoam_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);
			List<s_cameraRoam_info.s_cameraRoam_info_data> retArray = readData(reader);
			return retArray;
		}
		public static List<s_cameraRoam_info.s_cameraRoam_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
			List<s_cameraRoam_info.s_cameraRoam_info_data> retArray = readData(reader);
			return retArray;
		}
		public static void LoadAllData() {
			// Must come first: the loop adds without checking, so entries left from earlier
			// lookups would make Add throw on the same ids.
			UnLoadAllData();
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while (reader.Read()) {
				s_cameraRoam_info.s_cameraRoam_info_data item = gen_item(reader);
				dataMap.Add(item.id, item);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}
		static s_cameraRoam_info.s_cameraRoam_info_data gen_item(SqliteDataReader dataReader) {
			
		   // Each column is located by name with GetOrdinal, so a renamed or missing column fails
		   // here for every path that reads rows.
		   int id_0=dataReader.GetInt32(dataReader.GetOrdinal("id"));
		   int x_1=dataReader.GetInt32(dataReader.GetOrdinal("x"));
		   int y_2=dataReader.GetInt32(dataReader.GetOrdinal("y"));
		   int z_3=dataReader.GetInt32(dataReader.GetOrdinal("z"));
		   int eulerX_4=dataReader.GetInt32(dataReader.GetOrdinal("eulerX"));
		   int eulerY_5=dataReader.GetInt32(dataReader.GetOrdinal("eulerY"));
		   int eulerZ_6=dataReader.GetInt32(dataReader.GetOrdinal("eulerZ"));
		   int time_7=dataReader.GetInt32(dataReader.GetOrdinal("time"));
		   int groupId_8=dataReader.GetInt32(dataReader.GetOrdinal("groupId"));
		   int targetX_9=dataReader.GetInt32(dataReader.GetOrdinal("targetX"));
		   int targetY_10=dataReader.GetInt32(dataReader.GetOrdinal("targetY"));
		   int targetZ_11=dataReader.GetInt32(dataReader.GetOrdinal("targetZ"));
		   int isBeginCameraPos_12=dataReader.GetInt32(dataReader.GetOrdinal("isBeginCameraPos"));
		   int beginCameraTime_13=dataReader.GetInt32(dataReader.GetOrdinal("beginCameraTime"));
		   int isEndCameraPos_14=dataReader.GetInt32(dataReader.GetOrdinal("isEndCameraPos"));
		   int endCameraTime_15=dataReader.GetInt32(dataReader.GetOrdinal("endCameraTime"));
		return new s_cameraRoam_info.s_cameraRoam_info_data(id_0,x_1,y_2,z_3,eulerX_4,eulerY_5,eulerZ_6,time_7,groupId_8,targetX_9,targetY_10,targetZ_11,isBeginCameraPos_12,beginCameraTime_13,isEndCameraPos_14,endCameraTime_15);
		}
		public static void UnLoadAllData(){
			dataMap.Clear();
		}
	}
}
