/*
 * Holds rows of the s_city_info table in the static dataMap as read-only s_city_info_data records
 * keyed by id, read through App.game.dataBaseMgr.staticDBA. Single lookups load on demand and stay
 * cached. LoadAllData swaps in the whole table at once. Filtered queries return lists and also add
 * unseen rows to the map. Row parsing happens only in gen_item, which both the single-row and the
 * multi-row paths call.
 */
namespace Seed {
    using System.Collections.Generic;
    using Mono.Data.Sqlite;

    /// <summary>
    /// The class acts as a static lookup; instances carry no data.
    /// </summary>
    internal class s_city_info {
        private const string tableName = "s_city_info";
        public s_city_info() {}

        /// <summary>
        /// Id-keyed cache shared by every caller. Entries come from AddData, readData and
        /// LoadAllData, and UnLoadAllData removes them all.
        /// </summary>
        public static Dictionary<int, s_city_info_data> dataMap = new Dictionary<int, s_city_info_data>();
        /// <summary>
        /// Asks the database for the table's row count; cached entries play no part.
        /// </summary>
        public static int GetDataCount() {
            var c = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return c;
        }
        /// <summary>
        /// Row count under a filter of parallel col/op/value arrays, in the form AddData uses for
        /// id = value.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value) {
            var c = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return c;
        }
        
        /// <summary>
        /// Fetches a single row whose id equals the text form of idParm, for example 3 becomes "3",
        /// and caches it. It returns false without touching the map when the reader has no row. It
        /// relies on GetDataById having checked that the id is absent, since Dictionary.Add rejects
        /// a duplicate key.
        /// </summary>
        static bool AddData(int idParm) {
            string id = System.Convert.ToString(idParm);
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{id});
            if(!reader.Read()) {
                return false;
            }
            var data = gen_item(reader);
            dataMap.Add(data.id, data);
            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }
        
        /// <summary>
        /// Cache-first lookup. A hit returns the stored instance. A miss calls AddData, and then
        /// either returns the newly cached record or logs the id and returns null. Misses are not
        /// remembered, so a missing id is queried again on every call.
        /// </summary>
        public static s_city_info_data GetDataById(int id) {
            if(!dataMap.ContainsKey(id)) {
                if(!AddData(id)) {
                    Debuger.Log("this id cant be found: " + id);
                    return null;
                }
            }
            return dataMap[id];
        }

        /// <summary>
        /// Shared by all four GetDataByQuery overloads. It turns each row into a record, caches it
        /// if the id is new, and collects every row into the returned list in reader order.
        /// </summary>
        private static List<s_city_info_data> readData(SqliteDataReader reader) {
            var dataList = new List<s_city_info_data>();
            while (reader.Read()) {
                var data = gen_item(reader);
                // Rows already cached are left as they are in the map, but the fresh object still
                // goes into the list.
                if(!dataMap.ContainsKey(data.id)) {
                    dataMap.Add(data.id, data);
                }
                dataList.Add(data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return dataList;
        }

        /// <summary>
        /// Filter only.
        /// </summary>
        public static List<s_city_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
            var dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Filter plus orderItem/orderOp ordering, both forwarded to SelectWhere.
        /// </summary>
        public static List<s_city_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
            var dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Filter plus start and count, forwarded to SelectWhere.
        /// </summary>
        public static List<s_city_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
            var dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Filter, ordering, start and count together.
        /// </summary>
        public static List<s_city_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
            var dataList = readData(reader);
            return dataList;
        }
        
        /// <summary>
        /// Clears the map and then adds every row of the table. A repeated id in the table would
        /// make Add throw and leave the map partly filled.
        /// </summary>
        public static void LoadAllData() {
            UnLoadAllData();
            var reader = App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (reader.Read()) {
                var data = gen_item(reader);
                dataMap.Add(data.id, data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
        }

        /// <summary>
        /// Reads the current row's columns by name, so column order is free but every listed name
        /// must exist. startX to startZ and rotationX to rotationW are read with GetInt32.
        /// portalPos, sound, openlevel, cityid and effect come back as strings, and the record
        /// stores them as raw text.
        /// </summary>
        private static s_city_info_data gen_item(SqliteDataReader dataReader) {
            int id_index = dataReader.GetOrdinal("id");
            int id = dataReader.GetInt32(id_index);
            int mapName_index = dataReader.GetOrdinal("mapName");
            int mapName = dataReader.GetInt32(mapName_index);
            int iscitymap_index = dataReader.GetOrdinal("iscitymap");
            int iscitymap = dataReader.GetInt32(iscitymap_index);
            int level_index = dataReader.GetOrdinal("level");
            int level = dataReader.GetInt32(level_index);
            int icon_index = dataReader.GetOrdinal("icon");
            string icon = dataReader.GetString(icon_index);
            int scene_index = dataReader.GetOrdinal("scene");
            string scene = dataReader.GetString(scene_index);
            int type_index = dataReader.GetOrdinal("type");
            int type = dataReader.GetInt32(type_index);
            int startX_index = dataReader.GetOrdinal("startX");
            int startX = dataReader.GetInt32(startX_index);
            int startY_index = dataReader.GetOrdinal("startY");
            int startY = dataReader.GetInt32(startY_index);
            int startZ_index = dataReader.GetOrdinal("startZ");
            int startZ = dataReader.GetInt32(startZ_index);
            int rotationX_index = dataReader.GetOrdinal("rotationX");
            int rotationX = dataReader.GetInt32(rotationX_index);
            int rotationY_index = dataReader.GetOrdinal("rotationY");
            int rotationY = dataReader.GetInt32(rotationY_index);
            int rotationZ_index = dataReader.GetOrdinal("rotationZ");
            int rotationZ = dataReader.GetInt32(rotationZ_index);
            int rotationW_index = dataReader.GetOrdinal("rotationW");
            int rotationW = dataReader.GetInt32(rotationW_index);
            int portalPos_index = dataReader.GetOrdinal("portalPos");
            string portalPos = dataReader.GetString(portalPos_index);
            int sound_index = dataReader.GetOrdinal("sound");
            string sound = dataReader.GetString(sound_index);
            int openlevel_index = dataReader.GetOrdinal("openlevel");
            string openlevel = dataReader.GetString(openlevel_index);
            int cityid_index = dataReader.GetOrdinal("cityid");
            string cityid = dataReader.GetString(cityid_index);
            int effect_index = dataReader.GetOrdinal("effect");
            string effect = dataReader.GetString(effect_index);
            // The argument order must match the constructor. Many neighbouring parameters share a
            // type, so a swap would compile without error.
            return new s_city_info_data(id, mapName, iscitymap, level, icon, scene, type, startX, startY, startZ, rotationX, rotationY, rotationZ, rotationW, portalPos, sound, openlevel, cityid, effect);
        }

        /// <summary>
        /// Drops every cached record; later lookups query the database again.
        /// </summary>
        public static void UnLoadAllData() {
            dataMap.Clear();
        }

        /// <summary>
        /// Immutable record for one table row; every field is readonly and assigned only in the
        /// constructor.
        /// </summary>
        public class s_city_info_data {
            public readonly int id;
            public readonly int mapName;
            public readonly int iscitymap;
            public readonly int level;
            public readonly string icon;
            public readonly string scene;
            public readonly int type;
            public readonly int startX;
            public readonly int startY;
            public readonly int startZ;
            public readonly int rotationX;
            public readonly int rotationY;
            public readonly int rotationZ;
            public readonly int rotationW;
            public readonly string portalPos;
            public readonly string sound;
            public readonly string openlevel;
            public readonly string cityid;
            public readonly string effect;

            public s_city_info_data(int id, int mapName, int iscitymap, int level, string icon, string scene, int type, int startX, int startY, int startZ, int rotationX, int rotationY, int rotationZ, int rotationW, string portalPos, string sound, string openlevel, string cityid, string effect) {
                this.id = id;
                this.mapName = mapName;
                this.iscitymap = iscitymap;
                this.level = level;
                this.icon = icon;
                this.scene = scene;
                this.type = type;
                this.startX = startX;
                this.startY = startY;
                this.startZ = startZ;
                this.rotationX = rotationX;
                this.rotationY = rotationY;
                this.rotationZ = rotationZ;
                this.rotationW = rotationW;
                this.portalPos = portalPos;
                this.sound = sound;
                this.openlevel = openlevel;
                this.cityid = cityid;
                this.effect = effect;
            }
        }
    }
}
