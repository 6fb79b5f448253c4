/*
 * Loads rows of the s_item_info table, which has 28 columns mixing integers and strings, into
 * immutable objects cached in a static dictionary by id. GetDataById reads one row on a cache
 * miss. The four GetDataByQuery overloads run SelectWhere with filter, ordering and paging arrays,
 * then merge new ids into the cache through readData. LoadAllData clears and refills the cache
 * from the whole table. Every loader builds objects with gen_item and closes the shared staticDBA
 * connection after its reader is done. Columns such as properties, propertiesValue and
 * decomposition are kept as the raw strings stored in the table; nothing here parses them.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Seed
{
	class s_item_info
	{			
		private const string tableName = "s_item_info";

		/// <summary>
		/// Row object with one readonly field per table column. Its constructor takes all 28 values
		/// by position, so it must be called with them in the declared order.
		/// </summary>
		public class s_item_info_data
		{
			public readonly int id;
			/// <summary>
			/// name is an int read with GetInt32, so its column must hold integers, not text.
			/// </summary>
			public readonly int name;
			public readonly int quality;
			public readonly int petquality;
			public readonly int describe1;
			public readonly int describe2;
			public readonly int describe3;
			public readonly string icon;
			public readonly string mesh;
			public readonly string effect;
			public readonly int requireCareer;
			public readonly int requireLevel;
			public readonly int bigtype;
			public readonly int smalltype;
			public readonly int period;
			/// <summary>
			/// These five string fields hold the column text unchanged; any splitting or number
			/// conversion happens outside this class.
			/// </summary>
			public readonly string properties;
			public readonly string propertiesValue;
			public readonly string propertiesValueUp;
			public readonly string addProperties;
			public readonly string addPropertiesValue;
			public readonly int fighting;
			public readonly string GemstoneType;
			public readonly string giftSum;
			public readonly string decomposition;
			public readonly string instanceid;
			public readonly int goldSale;
			public readonly int upgradeexp;
			public readonly int petid;

			/// <summary>
			/// Many neighbouring parameters share a type, such as describe1 to describe3 or
			/// properties to addPropertiesValue. A swapped pair would still compile, so gen_item's
			/// argument order must follow this list exactly.
			/// </summary>
			public s_item_info_data(int id, int name, int quality, int petquality, int describe1, int describe2, int describe3, string icon, string mesh, string effect, int requireCareer, int requireLevel, int bigtype, int smalltype, int period, string properties, string propertiesValue, string propertiesValueUp, string addProperties, string addPropertiesValue, int fighting, string GemstoneType, string giftSum, string decomposition, string instanceid, int goldSale, int upgradeexp, int petid)
			{
				this.id = id;
				this.name = name;
				this.quality = quality;
				this.petquality = petquality;
				this.describe1 = describe1;
				this.describe2 = describe2;
				this.describe3 = describe3;
				this.icon = icon;
				this.mesh = mesh;
				this.effect = effect;
				this.requireCareer = requireCareer;
				this.requireLevel = requireLevel;
				this.bigtype = bigtype;
				this.smalltype = smalltype;
				this.period = period;
				this.properties = properties;
				this.propertiesValue = propertiesValue;
				this.propertiesValueUp = propertiesValueUp;
				this.addProperties = addProperties;
				this.addPropertiesValue = addPropertiesValue;
				this.fighting = fighting;
				this.GemstoneType = GemstoneType;
				this.giftSum = giftSum;
				this.decomposition = decomposition;
				this.instanceid = instanceid;
				this.goldSale = goldSale;
				this.upgradeexp = upgradeexp;
				this.petid = petid;
			}
		}

		/// <summary>
		/// Static cache shared by every loader below and open to outside code; entries persist
		/// until UnLoadAllData or LoadAllData clears them.
		/// </summary>
		public static Dictionary<int, s_item_info_data> dataMap = new Dictionary<int, s_item_info_data>();
		
		public static int GetDataCount()
		{
			// Counts rows in the table rather than the cache, so it needs a working staticDBA even
			// when every row is already cached.
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}
		
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return count;
		}

		//if you have id
		private static bool AddData(int idParm)
		{
			// Runs a select with the filter id = the given value, e.g. 1001 becomes "1001". No
			// match returns false. A match is converted, cached and the connection closed. Only
			// GetDataById calls this, and only on a miss, so the Add does not collide.
			string id = Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, new[] {
			"id"}, new[] {"="}, new[] {id});
			if (reader.Read() == false) {
				return false;
			}

			s_item_info_data itemParm = gen_item(reader);
			
			dataMap.Add(itemParm.id, itemParm);
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}
		
		public static s_item_info_data GetDataById(int id)
		{
			// The cache is checked first, so each id costs at most one database read until the
			// cache is cleared. An id that exists nowhere logs and returns null, so callers must
			// handle null.
			if (!dataMap.ContainsKey(id) && !AddData(id)) {
				Debuger.Log("this id cant be found: " + id);
				return null;
			}
			return dataMap[id];
		}
		
		private static List<s_item_info_data> readData(SqliteDataReader reader)
		{
			// Reads rows until the reader is exhausted and then closes the connection. An id
			// already cached keeps its earlier object in dataMap, while the list returns the newly
			// built one.
			List<s_item_info_data> resultList = new List<s_item_info_data>();
			while (reader.Read()) {
				s_item_info_data itemParm = gen_item(reader);
				
				if(!dataMap.ContainsKey(itemParm.id))
				{
					dataMap.Add(itemParm.id, itemParm);
				}
				
				resultList.Add(itemParm);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return resultList;
		}

		public static List<s_item_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			// col, op and value are passed to SelectWhere as they are, with "*" selecting every
			// column so gen_item finds all 28 names.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, col, op, value);
			List<s_item_info_data> resultList = readData(reader);
			return resultList;

		}
		
		public static List<s_item_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, col, op, value, orderItem, orderOp);
			List<s_item_info_data> resultList = readData(reader);
			return resultList;

		}
		
		public static List<s_item_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, col, op, value, start, count);
			List<s_item_info_data> resultList = readData(reader);
			return resultList;
			
		}
		
		public static List<s_item_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
		{
			// Combines ordering and paging in one SelectWhere call; results flow through readData
			// like the other overloads.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new[] {"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_item_info_data> resultList = readData(reader);
			return resultList;
			
		}

		public static void LoadAllData()
		{
			// Clears the cache before the full read. The table must have unique ids, because
			// Dictionary.Add throws on a repeated key.
			UnLoadAllData();
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			//gen temp list
			while (reader.Read()) {
				s_item_info_data itemParm = gen_item(reader);

				dataMap.Add(itemParm.id, itemParm);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

		/// <summary>
		/// Finds each column by name with GetOrdinal, so column order in the table does not matter.
		/// Every one of the 28 named columns must exist and hold the type read here: GetInt32 for
		/// int fields and GetString for string fields. The values are then passed positionally to
		/// the constructor.
		/// </summary>
		private static s_item_info_data gen_item(SqliteDataReader dataReader)
		{
			//(int id, int name, int quality, int petquality, int describe1, int describe2, int describe3, string icon, string mesh, string effect, int requireCareer, int requireLevel, int bigtype, int smalltype, int period, string properties, string propertiesValue, string propertiesValueUp, string addProperties, string addPropertiesValue, int fighting, string GemstoneType, string giftSum, string decomposition, string instanceid, int goldSale, int upgradeexp, int petid)	
			int idParm = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int nameParm = dataReader.GetInt32(dataReader.GetOrdinal("name"));
			int qualityParm = dataReader.GetInt32(dataReader.GetOrdinal("quality"));
			int petqualityParm = dataReader.GetInt32(dataReader.GetOrdinal("petquality"));
			int describe1Parm = dataReader.GetInt32(dataReader.GetOrdinal("describe1"));
			int describe2Parm = dataReader.GetInt32(dataReader.GetOrdinal("describe2"));
			int describe3Parm = dataReader.GetInt32(dataReader.GetOrdinal("describe3"));
			string iconParm = dataReader.GetString(dataReader.GetOrdinal("icon"));
			string meshParm = dataReader.GetString(dataReader.GetOrdinal("mesh"));
			string effectParm = dataReader.GetString(dataReader.GetOrdinal("effect"));
			int requireCareerParm = dataReader.GetInt32(dataReader.GetOrdinal("requireCareer"));
			int requireLevelParm = dataReader.GetInt32(dataReader.GetOrdinal("requireLevel"));
			int bigtypeParm = dataReader.GetInt32(dataReader.GetOrdinal("bigtype"));
			int smalltypeParm = dataReader.GetInt32(dataReader.GetOrdinal("smalltype"));
			int periodParm = dataReader.GetInt32(dataReader.GetOrdinal("period"));
			string propertiesParm = dataReader.GetString(dataReader.GetOrdinal("properties"));
			string propertiesValueParm = dataReader.GetString(dataReader.GetOrdinal("propertiesValue"));
			string propertiesValueUpParm = dataReader.GetString(dataReader.GetOrdinal("propertiesValueUp"));
			string addPropertiesParm = dataReader.GetString(dataReader.GetOrdinal("addProperties"));
			string addPropertiesValueParm = dataReader.GetString(dataReader.GetOrdinal("addPropertiesValue"));
			int fightingParm = dataReader.GetInt32(dataReader.GetOrdinal("fighting"));
			string GemstoneTypeParm = dataReader.GetString(dataReader.GetOrdinal("GemstoneType"));
			string giftSumParm = dataReader.GetString(dataReader.GetOrdinal("giftSum"));
			string decompositionParm = dataReader.GetString(dataReader.GetOrdinal("decomposition"));
			string instanceidParm = dataReader.GetString(dataReader.GetOrdinal("instanceid"));
			int goldSaleParm = dataReader.GetInt32(dataReader.GetOrdinal("goldSale"));
			int upgradeexpParm = dataReader.GetInt32(dataReader.GetOrdinal("upgradeexp"));
			int petidParm = dataReader.GetInt32(dataReader.GetOrdinal("petid"));
			
			s_item_info_data itemParm = new s_item_info_data(idParm, nameParm, qualityParm, petqualityParm, describe1Parm, describe2Parm, describe3Parm, iconParm, meshParm, effectParm, requireCareerParm, requireLevelParm, bigtypeParm, smalltypeParm, periodParm, propertiesParm, propertiesValueParm, propertiesValueUpParm, addPropertiesParm, addPropertiesValueParm, fightingParm, GemstoneTypeParm, giftSumParm, decompositionParm, instanceidParm, goldSaleParm, upgradeexpParm, petidParm);

			return itemParm;
		}

		public static void UnLoadAllData()
		{
			// Only empties the in-memory cache; later GetDataById calls read rows from the table
			// again.
			dataMap.Clear();
		}
	}
}
