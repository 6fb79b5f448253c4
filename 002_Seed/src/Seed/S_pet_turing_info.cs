/*
 * Loads rows of the s_pet_turing_info table into read-only records and caches them in a static
 * dictionary keyed by id. The accessor is the shared App.game.dataBaseMgr.staticDBA. GetDataById
 * reads one row on a cache miss, GetDataByQuery reads any filtered, ordered or paged set and adds
 * unseen ids to the cache, and LoadAllData swaps in the whole table. Five columns are read as
 * integers and seven as text, and the text values are stored exactly as they come from the table.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Data;

namespace Seed
{
	class s_pet_turing_info
	{
		private const string tableName = "s_pet_turing_info";
		
		/// <summary>
		/// name is an integer column while image, position, properties_type, properties, itemtype,
		/// itemid and item_num1 are strings. These strings are kept as raw column text, and nothing
		/// here splits or converts them.
		/// </summary>
		public class s_pet_turing_info_data
		{
			public readonly System.Int32 id;
			public readonly System.Int32 point;
			public readonly System.Int32 level;
			public readonly System.Int32 layer;
			public readonly System.Int32 name;
			public readonly System.String image;
			public readonly System.String position;
			public readonly System.String properties_type;
			public readonly System.String properties;
			public readonly System.String itemtype;
			public readonly System.String itemid;
			public readonly System.String item_num1;
			
			public s_pet_turing_info_data(System.Int32 id, System.Int32 point, System.Int32 level, System.Int32 layer, System.Int32 name, System.String image, System.String position, System.String properties_type, System.String properties, System.String itemtype, System.String itemid, System.String item_num1)
			{
				this.id = id;
				this.point = point;
				this.level = level;
				this.layer = layer;
				this.name = name;
				this.image = image;
				this.position = position;
				this.properties_type = properties_type;
				this.properties = properties;
				this.itemtype = itemtype;
				this.itemid = itemid;
				this.item_num1 = item_num1;
			}
		}

		public static Dictionary<int, s_pet_turing_info_data> dataMap = new Dictionary<int, s_pet_turing_info_data>();

		public static int GetDataCount()
		{
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}
		
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return count;
		}

		/// <summary>
		/// Reads only the first matching row. The constructor call repeats gen_item's twelve-column
		/// mapping in the same order, so adding, removing or reordering a column means editing
		/// both.
		/// </summary>
		private static bool AddData(int idParm)
		{ 
			string id = Convert.ToString(idParm);
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{id});
			if(!reader.Read())
			{
				return false;
			}
			else
			{	
				s_pet_turing_info_data resData = new s_pet_turing_info_data(reader.GetInt32(reader.GetOrdinal("id")),reader.GetInt32(reader.GetOrdinal("point")),reader.GetInt32(reader.GetOrdinal("level")),reader.GetInt32(reader.GetOrdinal("layer")),reader.GetInt32(reader.GetOrdinal("name")),reader.GetString(reader.GetOrdinal("image")),reader.GetString(reader.GetOrdinal("position")),reader.GetString(reader.GetOrdinal("properties_type")),reader.GetString(reader.GetOrdinal("properties")),reader.GetString(reader.GetOrdinal("itemtype")),reader.GetString(reader.GetOrdinal("itemid")),reader.GetString(reader.GetOrdinal("item_num1")));
				dataMap.Add(resData.id, resData);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return true;
		}

		/// <summary>
		/// The cache is checked first, so the database is queried only for ids not yet loaded. An
		/// id with no row logs a message and returns null, and since the miss is not remembered, a
		/// repeated call queries again.
		/// </summary>
		public static s_pet_turing_info_data GetDataById(int id)
		{
			if (dataMap.ContainsKey(id) == false)
			{
				if (AddData(id) == false)
				{
					Debuger.Log("this id cant be found: " + id);
					return null;
				}
			}
			return dataMap[id];
		}

		/// <summary>
		/// Adds each row to the cache only if its id is absent, so records cached earlier are never
		/// replaced. The returned list still holds the objects built from this reader.
		/// </summary>
		private static List<s_pet_turing_info_data> readData(SqliteDataReader reader)
		{
			List<s_pet_turing_info_data> res = new List<s_pet_turing_info_data>();
			while(reader.Read())
			{
				s_pet_turing_info_data item = gen_item(reader);
				
				if(!dataMap.ContainsKey(item.id))
				{
					dataMap.Add(item.id, item);
				}
				
				res.Add(item);
			}
			App.game.dataBaseMgr.staticDBA.Close();
			return res;
		}

		/// <summary>
		/// col, op and value are parallel arrays, one entry per condition; AddData's lookup uses
		/// {"id"}, {"="}, {"7"}. The other overloads add orderItem and orderOp for ordering, and
		/// start and count for a row window.
		/// </summary>
		public static List<s_pet_turing_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
			List<s_pet_turing_info_data> res = readData(reader);
			return res;
		}		

		public static List<s_pet_turing_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_pet_turing_info_data> res = readData(reader);
			return res;
		}

		public static List<s_pet_turing_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_pet_turing_info_data> res = readData(reader);
			return res;
		}

		public static List<s_pet_turing_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
		{
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_pet_turing_info_data> res = readData(reader);
			return res;
		}
		
		/// <summary>
		/// The clear must come before the loop because Add throws on a key that is already present.
		/// Duplicate ids within the table would still throw midway through the load.
		/// </summary>
		public static void LoadAllData()
		{
			UnLoadAllData();

			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while(reader.Read())
			{
				s_pet_turing_info_data item = gen_item(reader);
				dataMap.Add(item.id, item);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}	

		/// <summary>
		/// Builds one record from the reader's current row. GetInt32 is used for the five integer
		/// columns and GetString for the seven text columns, each found by name.
		/// </summary>
		private static s_pet_turing_info_data gen_item(SqliteDataReader dataReader)
		{
			System.Int32 _id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			System.Int32 _point = dataReader.GetInt32(dataReader.GetOrdinal("point"));
			System.Int32 _level = dataReader.GetInt32(dataReader.GetOrdinal("level"));
			System.Int32 _layer = dataReader.GetInt32(dataReader.GetOrdinal("layer"));
			System.Int32 _name = dataReader.GetInt32(dataReader.GetOrdinal("name"));
			System.String _image = dataReader.GetString(dataReader.GetOrdinal("image"));
			System.String _position = dataReader.GetString(dataReader.GetOrdinal("position"));
			System.String _properties_type = dataReader.GetString(dataReader.GetOrdinal("properties_type"));
			System.String _properties = dataReader.GetString(dataReader.GetOrdinal("properties"));
			System.String _itemtype = dataReader.GetString(dataReader.GetOrdinal("itemtype"));
			System.String _itemid = dataReader.GetString(dataReader.GetOrdinal("itemid"));
			System.String _item_num1 = dataReader.GetString(dataReader.GetOrdinal("item_num1"));
			s_pet_turing_info_data res = new s_pet_turing_info_data(_id, _point, _level, _layer, _name, _image, _position, _properties_type, _properties, _itemtype, _itemid, _item_num1);
			return res;
		}	

		/// <summary>
		/// Clears only the cache; the database is untouched.
		/// </summary>
		public static void UnLoadAllData()
		{
			dataMap.Clear();
		}
	}
}
