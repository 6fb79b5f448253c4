/*
 * Reads rows of the s_ai_info table from the static SQLite database
 * (App.game.dataBaseMgr.staticDBA) and caches them as immutable s_ai_info_data objects in the
 * shared static dataMap, keyed by id. GetDataById serves from the cache and falls back to AddData,
 * which fetches the single row whose id equals the requested value. The GetDataByQuery overloads
 * run a filtered SELECT * and hand the reader to readData, which adds unseen ids to the cache.
 * LoadAllData clears the cache and fills it from the whole table, while the row counts always
 * query the database rather than the cache.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Seed
{
	internal class s_ai_info
    {
		private const string tableName = "s_ai_info";

        public s_ai_info() { }

		/// <summary>
		/// A process-wide cache holding one entry per id. It is filled lazily or by LoadAllData and
		/// emptied only by UnLoadAllData or LoadAllData. Because it is public and mutable, any
		/// caller can also add or remove entries directly.
		/// </summary>
		public static Dictionary<int, s_ai_info_data> dataMap = new Dictionary<int, s_ai_info_data>();

		/// <summary>
		/// 获取表中数据条数
		/// </summary>
		/// <returns>int</returns>
		public static int GetDataCount()
		{
			// Counts rows in the database table, whatever dataMap currently holds.
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}

        /// <summary>
        /// col, op and value are parallel arrays that form the conditions, in the same shape
        /// AddData uses: {"id"}, {"="}, {"5"} means id = 5.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return count;
        }

		/// <summary>
		/// 根据主键从表中获取一条数据
		/// </summary>
		/// <returns>bool</returns>
		private static bool AddData(int idParm)
		{
			// SelectWhere takes its values as strings, so the id is turned into text; for example,
			// 42 becomes "42" for the condition id = 42.
			string id = System.Convert.ToString(idParm);
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { id });
			// Only the first matching row is read. An id with no row returns false and nothing is
			// cached.
			if (dataReader.Read() == false)
			{
				return false;
			}
			s_ai_info.s_ai_info_data data = gen_item(dataReader);
			// Dictionary.Add throws on an existing key. GetDataById calls this method only after
			// ContainsKey has returned false.
			dataMap.Add(data.id, data);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}

		/// <summary>
		/// 根据主键获取一行数据
		/// </summary>
		/// <returns>s_ai_info_data</returns>
		public static s_ai_info.s_ai_info_data GetDataById(int id)
		{
			// The short-circuit keeps AddData from running for cached ids. The first
			// GetDataById(7) queries the database, and later calls return the stored object.
			if (dataMap.ContainsKey(id) == false && AddData(id) == false)
			{
				// Misses are not cached, so each lookup of an absent id queries the database
				// again; callers must handle the null result.
				Debuger.Log("this id cant be found: " + id);
				return null;
			}
			return dataMap[id];
		}

		/// <summary>
		/// When an id is already cached, the existing entry is kept, but the newly read object
		/// still goes into the list. The list item and dataMap[id] can therefore be different
		/// instances with equal field values.
		/// </summary>
		private static System.Collections.Generic.List<s_ai_info.s_ai_info_data> readData(Mono.Data.Sqlite.SqliteDataReader reader)
		{
			System.Collections.Generic.List<s_ai_info.s_ai_info_data> list = new System.Collections.Generic.List<s_ai_info.s_ai_info_data>();
			while (reader.Read())
			{
				s_ai_info.s_ai_info_data data = gen_item(reader);
				if (dataMap.ContainsKey(data.id) == false)
				{
					dataMap.Add(data.id, data);
				}
                list.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return list;
		}

		/// <summary>
		/// 查表中符合条件的数据
		/// </summary>
		/// <returns>List</returns>
		public static System.Collections.Generic.List<s_ai_info.s_ai_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
            // Selects every column, because gen_item reads all of them by name.
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value);
			System.Collections.Generic.List<s_ai_info.s_ai_info_data> list = readData(dataReader);
			return list;
		}

        /// <summary>
        /// orderItem and orderOp are passed through to SelectWhere to order the matching rows
        /// before they are read.
        /// </summary>
        public static System.Collections.Generic.List<s_ai_info.s_ai_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);
            System.Collections.Generic.List<s_ai_info.s_ai_info_data> list = readData(dataReader);
            return list;
        }

        /// <summary>
        /// start and count are passed through to SelectWhere to take a slice of the matching rows.
        /// </summary>
        public static System.Collections.Generic.List<s_ai_info.s_ai_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);
            System.Collections.Generic.List<s_ai_info.s_ai_info_data> list = readData(dataReader);
            return list;
        }

        public static System.Collections.Generic.List<s_ai_info.s_ai_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);
            System.Collections.Generic.List<s_ai_info.s_ai_info_data> list = readData(dataReader);
            return list;
        }

		/// <summary>
		/// 加载表中全部数据
		/// </summary>
		public static void LoadAllData()
		{
            // Clearing first lets a reload replace the cache instead of colliding with entries
            // stored by earlier lookups.
            UnLoadAllData();
            Mono.Data.Sqlite.SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while (dataReader.Read())
			{
				s_ai_info.s_ai_info_data data = gen_item(dataReader);
				// Uses Add, so a repeated id in the table throws and stops the load partway,
				// leaving the cache partly filled.
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

        /// <summary>
        /// Columns are looked up by name, so their order in the table does not matter. Each column
        /// must exist and hold the type read here, because GetOrdinal throws on a missing name.
        /// </summary>
        private static s_ai_info_data gen_item(Mono.Data.Sqlite.SqliteDataReader dataReader)
        {
            int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int notTurnAround = dataReader.GetInt32(dataReader.GetOrdinal("notTurnAround"));
            // String columns such as the skill ids, the conditions and patrol_spots are kept as
            // raw text; this class does not parse them.
            string normalSkillid = dataReader.GetString(dataReader.GetOrdinal("normalSkillid"));
            float normalRange = dataReader.GetFloat(dataReader.GetOrdinal("normalRange"));
            int normalType = dataReader.GetInt32(dataReader.GetOrdinal("normalType"));
            string timeSkillid = dataReader.GetString(dataReader.GetOrdinal("timeSkillid"));
            string timeCondition = dataReader.GetString(dataReader.GetOrdinal("timeCondition"));
            string timeShout = dataReader.GetString(dataReader.GetOrdinal("timeShout"));
            string distanceSkillid = dataReader.GetString(dataReader.GetOrdinal("distanceSkillid"));
            string distanceCondition = dataReader.GetString(dataReader.GetOrdinal("distanceCondition"));
            string patrol_spots = dataReader.GetString(dataReader.GetOrdinal("patrol_spots"));
            float patrol_stay_time = dataReader.GetFloat(dataReader.GetOrdinal("patrol_stay_time"));
            float escape_condition = dataReader.GetFloat(dataReader.GetOrdinal("escape_condition"));
            int escape_distance = dataReader.GetInt32(dataReader.GetOrdinal("escape_distance"));
            string bloodSkillid = dataReader.GetString(dataReader.GetOrdinal("bloodSkillid"));
            string bloodCondition = dataReader.GetString(dataReader.GetOrdinal("bloodCondition"));
            string auto_dead = dataReader.GetString(dataReader.GetOrdinal("auto_dead"));
            int special = dataReader.GetInt32(dataReader.GetOrdinal("special"));
            return new s_ai_info.s_ai_info_data(id, notTurnAround, normalSkillid, normalRange, normalType, timeSkillid, timeCondition, timeShout, distanceSkillid, distanceCondition, patrol_spots, patrol_stay_time, escape_condition, escape_distance, bloodSkillid, bloodCondition, auto_dead, special);
        }

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }

		/// <summary>
		/// An immutable row: every field is readonly and set once by the constructor.
		/// </summary>
		public class s_ai_info_data
		{
            //aiId
			public readonly int id;
            //转向
			public readonly int notTurnAround;
            //普通攻击技能
			public readonly string normalSkillid;
            //技能距离
			public readonly float normalRange;
            //普通战斗ai
			public readonly int normalType;
            //时间放技能
			public readonly string timeSkillid;
            //时间组
			public readonly string timeCondition;
            //时间喊话
			public readonly string timeShout;
            //条件释放技能
			public readonly string distanceSkillid;
            //要利条件
			public readonly string distanceCondition;
            //巡逻radar,x,z
			public readonly string patrol_spots;
            //停留
			public readonly float patrol_stay_time;
            //逃跑条件
			public readonly float escape_condition;
            //逃跑的距离
			public readonly int escape_distance;
            //血量条件技能 技能0,条件0
			public readonly string bloodSkillid;
            //血量条件
			public readonly string bloodCondition;
            //自动死亡
			public readonly string auto_dead;
            //特殊
			public readonly int special;

			/// <summary>
			/// Parameters are positional, so the argument order in gen_item must match this list
			/// exactly. Several neighbouring parameters share a type, and a swap between them would
			/// still compile.
			/// </summary>
			public s_ai_info_data(
			int id,
			int notTurnAround,
			string normalSkillid,
			float normalRange,
			int normalType,
			string timeSkillid,
			string timeCondition,
			string timeShout,
			string distanceSkillid,
			string distanceCondition,
			string patrol_spots,
			float patrol_stay_time,
			float escape_condition,
			int escape_distance,
			string bloodSkillid,
			string bloodCondition,
			string auto_dead,
			int special)
			{
				this.id = id;
				this.notTurnAround = notTurnAround;
				this.normalSkillid = normalSkillid;
				this.normalRange = normalRange;
				this.normalType = normalType;
				this.timeSkillid = timeSkillid;
				this.timeCondition = timeCondition;
				this.timeShout = timeShout;
				this.distanceSkillid = distanceSkillid;
				this.distanceCondition = distanceCondition;
				this.patrol_spots = patrol_spots;
				this.patrol_stay_time = patrol_stay_time;
				this.escape_condition = escape_condition;
				this.escape_distance = escape_distance;
				this.bloodSkillid = bloodSkillid;
				this.bloodCondition = bloodCondition;
				this.auto_dead = auto_dead;
				this.special = special;

			}
		}
	}	
}
