/*
 * Exposes the s_pve_info table of the static database as immutable s_pve_info_data records, cached
 * by id in the static dataMap. GetDataById reads one row on a cache miss and keeps it. The four
 * GetDataByQuery overloads send a filter, with optional ordering and start/count arguments, to
 * SelectWhere and cache every row returned. LoadAllData clears the cache and reloads the whole
 * table. All paths build records through gen_item, which must stay in step with the columns and
 * with the record's constructor.
 */
using UnityEngine;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System;

namespace Seed{
	internal class s_pve_info{
		const string tableName = "s_pve_info";
		public s_pve_info()
		{
		}
		/// <summary>
		/// Holds one record per id across all calls. It is only emptied by UnLoadAllData and by
		/// LoadAllData, which refills it at once.
		/// </summary>
		public static Dictionary<int, s_pve_info_data> dataMap = new Dictionary<int, s_pve_info_data> ();
		/// <summary>
		/// Counts all rows in the database table, not the cached ones, so it can exceed
		/// dataMap.Count before LoadAllData runs.
		/// </summary>
		public static int GetDataCount(){
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount (tableName);
			return count;
		}
		/// <summary>
		/// Same kind of count, limited to rows meeting the col/op/value condition.
		/// </summary>
		public static int GetDataCount(string[] col, string[] op, string[] value){
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount (tableName,col,op,value);
			return count;
		}
		/// <summary>
		/// The id becomes text and is matched as id = idStr. Only the first matching row is read.
		/// Because GetDataById calls this only after a cache miss, Add here does not face a
		/// duplicate key.
		/// </summary>
		static bool AddData(int idParm){
			string idStr = Convert.ToString (idParm);
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[] { "*" }, new string[] { "id" }, new string[] { "=" }, new string[] { idStr });
			if (!result.Read ()) {
				return false;
			}
			s_pve_info_data data = gen_item (result);
			dataMap.Add (data.id, data);
			App.game.dataBaseMgr.staticDBA.Close ();
			return true;
		}
		/// <summary>
		/// Example: GetDataById(101) with 101 uncached runs AddData(101). If the row exists, it is
		/// cached and returned; if not, the id is logged and null comes back. The &amp;&amp; stops
		/// AddData from running when the id is already cached.
		/// </summary>
		public static s_pve_info_data GetDataById(int id){
			if (!dataMap.ContainsKey (id) && !AddData (id)) {
				Debuger.Log ("this id cant be found: " + id);
				return null;
			}
			return dataMap [id];
		}
		/// <summary>
		/// Keeps the first cached record for an id and still lists the freshly built one. Callers
		/// comparing by reference against dataMap entries may therefore see different objects for
		/// the same id.
		/// </summary>
		static List<s_pve_info_data> readData(SqliteDataReader reader){
			List<s_pve_info_data> list = new List<s_pve_info_data> ();
			while (reader.Read ()) {
				s_pve_info_data data = gen_item (reader);
				if(!dataMap.ContainsKey(data.id)){
					dataMap.Add (data.id, data);
				}
				list.Add(data);
			}
			App.game.dataBaseMgr.staticDBA.Close ();
			return list;
		}
		/// <summary>
		/// Plain filtered query; the result list may be empty but is never null.
		/// </summary>
		public static List<s_pve_info_data> GetDataByQuery(string[] col, string[] op, string[] value){
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value);
			List<s_pve_info_data> list = readData (result);
			return list;
		}
		/// <summary>
		/// orderItem and orderOp are handed to SelectWhere along with the filter; the list keeps
		/// the row order the reader returns.
		/// </summary>
		public static List<s_pve_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp){
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
			List<s_pve_info_data> list = readData (result);
			return list;
		}
		/// <summary>
		/// start and count go to SelectWhere unchanged; no paging is done here.
		/// </summary>
		public static List<s_pve_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count){
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, start, count);
			List<s_pve_info_data> list = readData (result);
			return list;
		}
		/// <summary>
		/// Filter, ordering, start and count all go to SelectWhere in one call.
		/// </summary>
		public static List<s_pve_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count){
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.SelectWhere (tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
			List<s_pve_info_data> list = readData (result);
			return list;
		}
		/// <summary>
		/// Clearing before the full read means dataMap.Add meets no id left from earlier lookups.
		/// Two rows with the same id in the table would still make Add throw partway through.
		/// </summary>
		public static void LoadAllData()
		{
			UnLoadAllData();
			SqliteDataReader result = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
			while (result.Read())
			{
				s_pve_info_data data = gen_item(result);
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}
		/// <summary>
		/// Each value is looked up by column name and read with a fixed typed getter, so every
		/// named column must exist and hold that type. Coordinate-like columns such as
		/// startX..startZ and rotationX..rotationW are read as text, as are costItemNum and the
		/// drop columns, so callers must parse them. text01 is a string while text02 and text03 are
		/// integers.
		/// </summary>
		static s_pve_info_data gen_item(SqliteDataReader dataReader){
			int _id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int _mapName = dataReader.GetInt32(dataReader.GetOrdinal("mapName"));
			int _mapDescribe = dataReader.GetInt32(dataReader.GetOrdinal("mapDescribe"));
			int _typeDescribe = dataReader.GetInt32(dataReader.GetOrdinal("typeDescribe"));
			string _mapIcon = dataReader.GetString(dataReader.GetOrdinal("mapIcon"));
			string _scene = dataReader.GetString(dataReader.GetOrdinal("scene"));
			int _type = dataReader.GetInt32(dataReader.GetOrdinal("type"));
			int _requiredLevel = dataReader.GetInt32(dataReader.GetOrdinal("requiredLevel"));
			int _requiredMapId = dataReader.GetInt32(dataReader.GetOrdinal("requiredMapId"));
			int _freeTimes = dataReader.GetInt32(dataReader.GetOrdinal("freeTimes"));
			int _costItemId = dataReader.GetInt32(dataReader.GetOrdinal("costItemId"));
			string _costItemNum = dataReader.GetString(dataReader.GetOrdinal("costItemNum"));
			string _startX = dataReader.GetString(dataReader.GetOrdinal("startX"));
			string _startY = dataReader.GetString(dataReader.GetOrdinal("startY"));
			string _startZ = dataReader.GetString(dataReader.GetOrdinal("startZ"));
			int _numlimit = dataReader.GetInt32(dataReader.GetOrdinal("numlimit"));
			string _goal = dataReader.GetString(dataReader.GetOrdinal("goal"));
			string _goalcondition = dataReader.GetString(dataReader.GetOrdinal("goalcondition"));
			int _limitedTime = dataReader.GetInt32(dataReader.GetOrdinal("limitedTime"));
			int _time01 = dataReader.GetInt32(dataReader.GetOrdinal("time01"));
			int _time02 = dataReader.GetInt32(dataReader.GetOrdinal("time02"));
			string _rotationX = dataReader.GetString(dataReader.GetOrdinal("rotationX"));
			string _rotationY = dataReader.GetString(dataReader.GetOrdinal("rotationY"));
			string _rotationZ = dataReader.GetString(dataReader.GetOrdinal("rotationZ"));
			string _rotationW = dataReader.GetString(dataReader.GetOrdinal("rotationW"));
			int _costStamina = dataReader.GetInt32(dataReader.GetOrdinal("costStamina"));
			int _star2Drop = dataReader.GetInt32(dataReader.GetOrdinal("star2Drop"));
			int _star3Drop = dataReader.GetInt32(dataReader.GetOrdinal("star3Drop"));
			string _text01 = dataReader.GetString(dataReader.GetOrdinal("text01"));
			int _text02 = dataReader.GetInt32(dataReader.GetOrdinal("text02"));
			int _text03 = dataReader.GetInt32(dataReader.GetOrdinal("text03"));
			string _settlement_droppacketid = dataReader.GetString(dataReader.GetOrdinal("settlement_droppacketid"));
			string _draw_droppacketid = dataReader.GetString(dataReader.GetOrdinal("draw_droppacketid"));
			string _display_drop_itemId = dataReader.GetString(dataReader.GetOrdinal("display_drop_itemId"));
			string _display_drop_num = dataReader.GetString(dataReader.GetOrdinal("display_drop_num"));
			int _fight_number = dataReader.GetInt32(dataReader.GetOrdinal("fight_number"));
			int _stars = dataReader.GetInt32(dataReader.GetOrdinal("stars"));
			// The arguments are positional and must follow the constructor's order. Swapping two
			// neighbours of the same type, such as time01 and time02, would still compile and
			// silently mix the fields up.
			return new s_pve_info_data(_id, _mapName, _mapDescribe, _typeDescribe, _mapIcon, _scene, _type, _requiredLevel, _requiredMapId, _freeTimes, _costItemId, _costItemNum, _startX, _startY, _startZ, _numlimit, _goal, _goalcondition, _limitedTime, _time01, _time02, _rotationX, _rotationY, _rotationZ, _rotationW, _costStamina, _star2Drop, _star3Drop, _text01, _text02, _text03, _settlement_droppacketid, _draw_droppacketid, _display_drop_itemId, _display_drop_num, _fight_number, _stars);
		}
		/// <summary>
		/// After this, each GetDataById call goes back to the database until its id is cached
		/// again.
		/// </summary>
		public static void UnLoadAllData(){
			dataMap.Clear ();
		}
		/// <summary>
		/// One table row with readonly fields; the types match the getters used in gen_item.
		/// </summary>
		public class s_pve_info_data{
			public readonly int id;
			public readonly int mapName;
			public readonly int mapDescribe;
			public readonly int typeDescribe;
			public readonly string mapIcon;
			public readonly string scene;
			public readonly int type;
			public readonly int requiredLevel;
			public readonly int requiredMapId;
			public readonly int freeTimes;
			public readonly int costItemId;
			public readonly string costItemNum;
			public readonly string startX;
			public readonly string startY;
			public readonly string startZ;
			public readonly int numlimit;
			public readonly string goal;
			public readonly string goalcondition;
			public readonly int limitedTime;
			public readonly int time01;
			public readonly int time02;
			public readonly string rotationX;
			public readonly string rotationY;
			public readonly string rotationZ;
			public readonly string rotationW;
			public readonly int costStamina;
			public readonly int star2Drop;
			public readonly int star3Drop;
			public readonly string text01;
			public readonly int text02;
			public readonly int text03;
			public readonly string settlement_droppacketid;
			public readonly string draw_droppacketid;
			public readonly string display_drop_itemId;
			public readonly string display_drop_num;
			public readonly int fight_number;
			public readonly int stars;
			/// <summary>
			/// Assigns each parameter to the field of the same name, with no checks or conversion.
			/// </summary>
			public s_pve_info_data(int id,int mapName,int mapDescribe,int typeDescribe,string mapIcon,string scene,int type,int requiredLevel,int requiredMapId,int freeTimes,int costItemId,string costItemNum,string startX,string startY,string startZ,int numlimit,string goal,string goalcondition,int limitedTime,int time01,int time02,string rotationX,string rotationY,string rotationZ,string rotationW,int costStamina,int star2Drop,int star3Drop,string text01,int text02,int text03,string settlement_droppacketid,string draw_droppacketid,string display_drop_itemId,string display_drop_num,int fight_number,int stars){
					this.id=id;
					this.mapName=mapName;
					this.mapDescribe=mapDescribe;
					this.typeDescribe=typeDescribe;
					this.mapIcon=mapIcon;
					this.scene=scene;
					this.type=type;
					this.requiredLevel=requiredLevel;
					this.requiredMapId=requiredMapId;
					this.freeTimes=freeTimes;
					this.costItemId=costItemId;
					this.costItemNum=costItemNum;
					this.startX=startX;
					this.startY=startY;
					this.startZ=startZ;
					this.numlimit=numlimit;
					this.goal=goal;
					this.goalcondition=goalcondition;
					this.limitedTime=limitedTime;
					this.time01=time01;
					this.time02=time02;
					this.rotationX=rotationX;
					this.rotationY=rotationY;
					this.rotationZ=rotationZ;
					this.rotationW=rotationW;
					this.costStamina=costStamina;
					this.star2Drop=star2Drop;
					this.star3Drop=star3Drop;
					this.text01=text01;
					this.text02=text02;
					this.text03=text03;
					this.settlement_droppacketid=settlement_droppacketid;
					this.draw_droppacketid=draw_droppacketid;
					this.display_drop_itemId=display_drop_itemId;
					this.display_drop_num=display_drop_num;
					this.fight_number=fight_number;
					this.stars=stars;
			}
		}
	}
}
