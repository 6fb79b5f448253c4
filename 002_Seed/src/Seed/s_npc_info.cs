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
	/// Serves rows of the s_npc_info table from a static cache. A lookup by id queries the table
	/// once and reuses the stored object afterwards, filtered queries add any new rows they return,
	/// and a full load clears the cache and reads every row. Each row becomes an s_npc_info_data
	/// through gen_item, the one place that names the columns.
	/// </summary>
	class s_npc_info
	{
		// 表名
		private const string tableName="s_npc_info";
		
		public s_npc_info (){
			
		}
		
		
		// Static data
		public static Dictionary<int, s_npc_info_data> dataMap = new Dictionary<int, s_npc_info_data>();

		// row count
		public static int GetDataCount()
		{
			// Counts the whole table in the database, independent of how much of it dataMap
			// currently holds.
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
			return count;
		}
		
		public static int GetDataCount(string[] col, string[] op, string[] value)
		{
			// Counts only rows matching the filter arrays, given in the same form GetDataByQuery
			// takes.
			int count = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
			return count;
		}
		
		// search the specific data and add it to dataMap
		private static bool AddData(int idParm)
		{
			string strid = Convert.ToString(idParm);
			string[] cols={"id"};
			string[] ops={"="}; 
			string[] values={strid}; 
			
			// Selects every column so gen_item can find all the fields it reads.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"},cols, ops, values);
			
			// Only the first matching row is read. An empty result returns false without caching
			// anything.
			if (!reader.Read())
			{
				return false;
			}
			
			s_npc_info_data data = gen_item(reader);
			// GetDataById calls this only after finding the id absent, so this Add meets no
			// existing key.
			dataMap.Add(data.id, data);
			
			// The shared accessor is closed only once the row has been turned into an object.
			App.game.dataBaseMgr.staticDBA.Close();
			
			return true;
		}
		
		public static s_npc_info_data GetDataById(int id)
		{
			// Lazy loading: for id 1001 the first call runs one select and stores the row, and
			// later calls read dataMap alone.
			if (!dataMap.ContainsKey(id))
			{	
				if (!AddData(id))
				{
					Debuger.Log("this id cant be found: "+id);
					// Null signals an id with no row, so callers must check before reading fields.
					return null;
				}
			}
			
			return dataMap[id];
		}
		private static List<s_npc_info_data> readData(SqliteDataReader reader)
		{
			List<s_npc_info_data> list = new List<s_npc_info_data>();
			// Reads every returned row and builds one object per row.
			while (reader.Read())
			{
				s_npc_info_data data = gen_item(reader);
                // Already-cached ids are not replaced, because Dictionary.Add would throw on a
                // repeated key. The new object is still returned in the list.
                if (!dataMap.ContainsKey(data.id))
                {
				    dataMap.Add(data.id, data);
                }

				list.Add(data);
			}
			// Closed after the loop, once the reader has no further rows.
			App.game.dataBaseMgr.staticDBA.Close();
			
			return list;
		}
		
		public static List<s_npc_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
		{
			// The filter arrays go straight to SelectWhere, and readData both builds the result
			// list and caches new ids.
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"},col, op, value);

		    List<s_npc_info_data> list = readData(reader);

		    return list;
		}
		
		public static List<s_npc_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
		{
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp);

            List<s_npc_info_data> list = readData(reader);

            return list;
		}
		
		public static List<s_npc_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
		{
            // Adds start and count to the select. The four overloads differ only in which
            // SelectWhere form they call.
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, start, count);

            List<s_npc_info_data> list = readData(reader);

            return list;
		}
		
		public static List<s_npc_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
		{
            SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[] { "*" }, col, op, value, orderItem, orderOp, start, count);

            List<s_npc_info_data> list = readData(reader);

            return list;
		}
		
		public static void LoadAllData()
		{
			// Emptying the cache first means the Adds below only meet ids from this read. A
			// duplicate id in the table would still throw.
			UnLoadAllData();
			
			SqliteDataReader reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);

			while (reader.Read())
			{
				s_npc_info_data data = gen_item(reader);
				dataMap.Add(data.id, data);
			}
			App.game.dataBaseMgr.staticDBA.Close();
		}

        // 生成数据
		private static s_npc_info_data gen_item(SqliteDataReader dataReader)
		{
			// Each field is looked up by column name, so column order in the table does not
			// matter. Most fields are read with GetInt32; speed, attackrate, sightscope,
			// bornSoundDelay and namePosition use GetFloat, and model, the sound columns and
			// bornAni use GetString.
			int _id =	dataReader.GetInt32(dataReader.GetOrdinal("id"));
			int _name =	dataReader.GetInt32(dataReader.GetOrdinal("name"));
			int _citymap =	dataReader.GetInt32(dataReader.GetOrdinal("citymap"));
			int _type =	dataReader.GetInt32(dataReader.GetOrdinal("type"));
			int _level =	dataReader.GetInt32(dataReader.GetOrdinal("level"));
			string _model =	dataReader.GetString(dataReader.GetOrdinal("model"));
			int _isRolePart =	dataReader.GetInt32(dataReader.GetOrdinal("isRolePart"));
			int _bornEffectId =	dataReader.GetInt32(dataReader.GetOrdinal("bornEffectId"));
			int _bornEffectTime =	dataReader.GetInt32(dataReader.GetOrdinal("bornEffectTime"));
			int _deadEffectId =	dataReader.GetInt32(dataReader.GetOrdinal("deadEffectId"));
			int _shadowId =	dataReader.GetInt32(dataReader.GetOrdinal("shadowId"));
			int _collisionSize =	dataReader.GetInt32(dataReader.GetOrdinal("collisionSize"));
			int _ai =	dataReader.GetInt32(dataReader.GetOrdinal("ai"));
			int _hp =	dataReader.GetInt32(dataReader.GetOrdinal("hp"));
			int _damage =	dataReader.GetInt32(dataReader.GetOrdinal("damage"));
			int _armor =	dataReader.GetInt32(dataReader.GetOrdinal("armor"));
			int _hit =	dataReader.GetInt32(dataReader.GetOrdinal("hit"));
			int _dodge =	dataReader.GetInt32(dataReader.GetOrdinal("dodge"));
			int _criticalStrike =	dataReader.GetInt32(dataReader.GetOrdinal("criticalStrike"));
			int _resilience =	dataReader.GetInt32(dataReader.GetOrdinal("resilience"));
			int _mp =	dataReader.GetInt32(dataReader.GetOrdinal("mp"));
			int _criticalStrikeHurt =	dataReader.GetInt32(dataReader.GetOrdinal("criticalStrikeHurt"));
			int _harmdeepen =	dataReader.GetInt32(dataReader.GetOrdinal("harmdeepen"));
			int _physicsoff =	dataReader.GetInt32(dataReader.GetOrdinal("physicsoff"));
			float _speed =	dataReader.GetFloat(dataReader.GetOrdinal("speed"));
			float _attackrate =	dataReader.GetFloat(dataReader.GetOrdinal("attackrate"));
			float _sightscope =	dataReader.GetFloat(dataReader.GetOrdinal("sightscope"));
			string _hurtSound =	dataReader.GetString(dataReader.GetOrdinal("hurtSound"));
			string _bornSound =	dataReader.GetString(dataReader.GetOrdinal("bornSound"));
			float _bornSoundDelay =	dataReader.GetFloat(dataReader.GetOrdinal("bornSoundDelay"));
			string _deadSound =	dataReader.GetString(dataReader.GetOrdinal("deadSound"));
			string _bornAni =	dataReader.GetString(dataReader.GetOrdinal("bornAni"));
			int _bornAniTime =	dataReader.GetInt32(dataReader.GetOrdinal("bornAniTime"));
			float _namePosition =	dataReader.GetFloat(dataReader.GetOrdinal("namePosition"));
			int _hurtEffectId =	dataReader.GetInt32(dataReader.GetOrdinal("hurtEffectId"));
			int _special_type =	dataReader.GetInt32(dataReader.GetOrdinal("special_type"));
			// Arguments follow the constructor's parameter order exactly. Adding a column means
			// changing the field list, this call and the constructor together.
			return new s_npc_info_data(_id,_name,_citymap,_type,_level,_model,_isRolePart,_bornEffectId,_bornEffectTime,_deadEffectId,_shadowId,_collisionSize,_ai,_hp,_damage,_armor,_hit,_dodge,_criticalStrike,_resilience,_mp,_criticalStrikeHurt,_harmdeepen,_physicsoff,_speed,_attackrate,_sightscope,_hurtSound,_bornSound,_bornSoundDelay,_deadSound,_bornAni,_bornAniTime,_namePosition,_hurtEffectId,_special_type );
		}

        // Clear all data
		public static void UnLoadAllData()
		{
			// After clearing, GetDataById reloads rows one at a time on demand.
			dataMap.Clear();	
		}
		
		/// <summary>
		/// Row object whose fields are all readonly and set once in the constructor, so a cached
		/// instance stays as built however many callers share it.
		/// </summary>
		public class s_npc_info_data
		{
			public readonly int id; //id
public readonly int name; //NPC名字
public readonly int citymap; //城市id
public readonly int type; //类型（1、地图怪物 2、人型怪物 3、城市NPC）
public readonly int level; //血条显示等级
public readonly string model; //模型
public readonly int isRolePart; //模型是否RolePart
public readonly int bornEffectId; //出生特效Id
public readonly int bornEffectTime; //出生特效播放时间（单位ms，无特效则为1）
public readonly int deadEffectId; //死亡特效Id
public readonly int shadowId; //影子贴图Id
public readonly int collisionSize; //碰撞大小
public readonly int ai; //行为树
public readonly int hp; //生命
public readonly int damage; //攻击
public readonly int armor; //防御
public readonly int hit; //命中
public readonly int dodge; //闪避
public readonly int criticalStrike; //暴击
public readonly int resilience; //韧性
public readonly int mp; //蓝（尚未定义）
public readonly int criticalStrikeHurt; //暴击伤害
public readonly int harmdeepen; //伤害加深
public readonly int physicsoff; //免伤
public readonly float speed; //速度
public readonly float attackrate; //攻击间隔
public readonly float sightscope; //视野范围
public readonly string hurtSound; //受伤的声音
public readonly string bornSound; //出生声音
public readonly float bornSoundDelay; //出生声音延迟秒数
public readonly string deadSound; //死亡声音
public readonly string bornAni; //出生动作
public readonly int bornAniTime; //出生动作播放时间（单位ms，无特效则为1）
public readonly float namePosition; //名字位置
public readonly int hurtEffectId; //受击特效
public readonly int special_type; //特殊怪物类型 0默认 1BOSS 2精英怪
			
			
			/// <summary>
			/// Assigns each parameter to the field of the same name, with no checks or conversion.
			/// </summary>
			public s_npc_info_data(int id,int name,int citymap,int type,int level,string model,int isRolePart,int bornEffectId,int bornEffectTime,int deadEffectId,int shadowId,int collisionSize,int ai,int hp,int damage,int armor,int hit,int dodge,int criticalStrike,int resilience,int mp,int criticalStrikeHurt,int harmdeepen,int physicsoff,float speed,float attackrate,float sightscope,string hurtSound,string bornSound,float bornSoundDelay,string deadSound,string bornAni,int bornAniTime,float namePosition,int hurtEffectId,int special_type)
			{
				this.id=id;
this.name=name;
this.citymap=citymap;
this.type=type;
this.level=level;
this.model=model;
this.isRolePart=isRolePart;
this.bornEffectId=bornEffectId;
this.bornEffectTime=bornEffectTime;
this.deadEffectId=deadEffectId;
this.shadowId=shadowId;
this.collisionSize=collisionSize;
this.ai=ai;
this.hp=hp;
this.damage=damage;
this.armor=armor;
this.hit=hit;
this.dodge=dodge;
this.criticalStrike=criticalStrike;
this.resilience=resilience;
this.mp=mp;
this.criticalStrikeHurt=criticalStrikeHurt;
this.harmdeepen=harmdeepen;
this.physicsoff=physicsoff;
this.speed=speed;
this.attackrate=attackrate;
this.sightscope=sightscope;
this.hurtSound=hurtSound;
this.bornSound=bornSound;
this.bornSoundDelay=bornSoundDelay;
this.deadSound=deadSound;
this.bornAni=bornAni;
this.bornAniTime=bornAniTime;
this.namePosition=namePosition;
this.hurtEffectId=hurtEffectId;
this.special_type=special_type;
			}
		}
	}
}
