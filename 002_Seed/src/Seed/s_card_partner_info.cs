/*
 * Caches rows of the s_card_partner_info table, read from App.game.dataBaseMgr.staticDBA, as
 * immutable s_card_partner_info_data records in the static dataMap, keyed by the id column.
 * GetDataById fills the map lazily, one row per miss. LoadAllData clears the map and reads the
 * whole table in one pass. The query methods return new lists and also cache any rows not yet in
 * the map. Each reading path builds records through gen_item, and the loops call staticDBA.Close
 * after the reader is drained.
 */
namespace Seed {
    using System.Collections.Generic;
    using Mono.Data.Sqlite;

    /// <summary>
    /// Only the static members do real work; an instance made with the public constructor holds no
    /// state.
    /// </summary>
    internal class s_card_partner_info {
        /// <summary>
        /// Table name passed to every staticDBA call in this class.
        /// </summary>
        private const string tableName = "s_card_partner_info";
        public s_card_partner_info() {}

        /// <summary>
        /// Cache shared by all callers and keyed by each record's id. GetDataById (through
        /// AddData), readData and LoadAllData add to it, and UnLoadAllData empties it. It is public
        /// and mutable, so outside code can change it too.
        /// </summary>
        public static Dictionary<int, s_card_partner_info_data> dataMap = new Dictionary<int, s_card_partner_info_data>();
        /// <summary>
        /// Counts rows in the table itself, not in dataMap, so the result does not depend on what
        /// has been cached.
        /// </summary>
        public static int GetDataCount() {
            var c = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName);
            return c;
        }
        /// <summary>
        /// Counts only the rows that match the filter. The filter uses the same parallel
        /// col/op/value arrays that AddData builds for its id lookup.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value) {
            var c = App.game.dataBaseMgr.staticDBA.GetRowCount(tableName, col, op, value);
            return c;
        }
        
        /// <summary>
        /// Loads one row by id into dataMap. The id is turned into text, so 42 becomes "42", and
        /// sent as the single condition id = "42". Only the first row the reader yields is used. It
        /// returns false when no row matches and leaves the map unchanged. The caller must check
        /// the map first, because Add throws ArgumentException on an id already present.
        /// </summary>
        static bool AddData(int idParm) {
            string id = System.Convert.ToString(idParm);
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{id});
            if(!reader.Read()) {
                return false;
            }
            // The key comes from the row read back, not from idParm, so the map entry matches what
            // the table holds.
            var data = gen_item(reader);
            dataMap.Add(data.id, data);
            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }
        
        /// <summary>
        /// Returns the cached record, or fetches it on first use. A first call for 7 misses the
        /// map, AddData queries and caches row 7, and later calls for 7 return that same instance
        /// without touching the database. An id with no row logs a message and returns null.
        /// Nothing is cached for that id, so every later call for it queries again.
        /// </summary>
        public static s_card_partner_info_data GetDataById(int id) {
            if(!dataMap.ContainsKey(id)) {
                if(!AddData(id)) {
                    Debuger.Log("this id cant be found: " + id);
                    return null;
                }
            }
            return dataMap[id];
        }

        /// <summary>
        /// Drains the reader into a list, in the order the reader yields rows, and caches each row
        /// whose id is not yet in dataMap.
        /// </summary>
        private static List<s_card_partner_info_data> readData(SqliteDataReader reader) {
            var dataList = new List<s_card_partner_info_data>();
            while (reader.Read()) {
                var data = gen_item(reader);
                // Skipping ids already cached stops Add from throwing. The list still receives the
                // newly built object, so a list entry and the GetDataById result for the same id
                // can be different instances.
                if(!dataMap.ContainsKey(data.id)) {
                    dataMap.Add(data.id, data);
                }
                dataList.Add(data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return dataList;
        }

        /// <summary>
        /// Runs a filtered select over all columns and returns every matching row; no match gives
        /// an empty list.
        /// </summary>
        public static List<s_card_partner_info_data> GetDataByQuery(string[] col, string[] op, string[] value) {
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value);
            var dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Forwards orderItem and orderOp to SelectWhere together with the filter.
        /// </summary>
        public static List<s_card_partner_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp) {
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp);
            var dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Forwards start and count to SelectWhere together with the filter.
        /// </summary>
        public static List<s_card_partner_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count) {
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, start, count);
            var dataList = readData(reader);
            return dataList;
        }

        /// <summary>
        /// Forwards ordering plus start and count in a single SelectWhere call.
        /// </summary>
        public static List<s_card_partner_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count) {
            var reader = App.game.dataBaseMgr.staticDBA.SelectWhere(tableName, new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
            var dataList = readData(reader);
            return dataList;
        }
        
        /// <summary>
        /// Replaces the cache with the full table. Clearing first lets each row be added without a
        /// key check. If the table holds the same id twice, Add throws ArgumentException partway
        /// through and the map is left partly filled.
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
        /// Builds one record from the reader's current row. Columns are found by name through
        /// GetOrdinal, so their order in the table does not matter. Each named column must exist
        /// and must suit the getter: GetInt32 for numbers, GetString for text.
        /// </summary>
        private static s_card_partner_info_data gen_item(SqliteDataReader dataReader) {
            int id_index = dataReader.GetOrdinal("id");
            int id = dataReader.GetInt32(id_index);
            int partnerType_index = dataReader.GetOrdinal("partnerType");
            int partnerType = dataReader.GetInt32(partnerType_index);
            int TypeName_index = dataReader.GetOrdinal("TypeName");
            int TypeName = dataReader.GetInt32(TypeName_index);
            int cardBackground_index = dataReader.GetOrdinal("cardBackground");
            string cardBackground = dataReader.GetString(cardBackground_index);
            int cardModel_index = dataReader.GetOrdinal("cardModel");
            string cardModel = dataReader.GetString(cardModel_index);
            int quality_index = dataReader.GetOrdinal("quality");
            int quality = dataReader.GetInt32(quality_index);
            int wordName_index = dataReader.GetOrdinal("wordName");
            int wordName = dataReader.GetInt32(wordName_index);
            int starIcon_index = dataReader.GetOrdinal("starIcon");
            string starIcon = dataReader.GetString(starIcon_index);
            int starNum_index = dataReader.GetOrdinal("starNum");
            int starNum = dataReader.GetInt32(starNum_index);
            int wordShow_index = dataReader.GetOrdinal("wordShow");
            int wordShow = dataReader.GetInt32(wordShow_index);
            int propertiesId_index = dataReader.GetOrdinal("propertiesId");
            string propertiesId = dataReader.GetString(propertiesId_index);
            int properties_index = dataReader.GetOrdinal("properties");
            string properties = dataReader.GetString(properties_index);
            int strengthenPropertiesUp_index = dataReader.GetOrdinal("strengthenPropertiesUp");
            string strengthenPropertiesUp = dataReader.GetString(strengthenPropertiesUp_index);
            int needMaterID_index = dataReader.GetOrdinal("needMaterID");
            string needMaterID = dataReader.GetString(needMaterID_index);
            int Exp_index = dataReader.GetOrdinal("Exp");
            int Exp = dataReader.GetInt32(Exp_index);
            int strengthenLevelUp_index = dataReader.GetOrdinal("strengthenLevelUp");
            int strengthenLevelUp = dataReader.GetInt32(strengthenLevelUp_index);
            int strengthenExp_index = dataReader.GetOrdinal("strengthenExp");
            int strengthenExp = dataReader.GetInt32(strengthenExp_index);
            int qualityExp_index = dataReader.GetOrdinal("qualityExp");
            int qualityExp = dataReader.GetInt32(qualityExp_index);
            int gold_index = dataReader.GetOrdinal("gold");
            int gold = dataReader.GetInt32(gold_index);
            int fighting_index = dataReader.GetOrdinal("fighting");
            int fighting = dataReader.GetInt32(fighting_index);

            // The arguments follow the constructor's parameter order. Most are int or string, so
            // swapping two of the same type would still compile; keep this call in step with the
            // constructor.
            return new s_card_partner_info_data(id, partnerType, TypeName, cardBackground, cardModel, quality, wordName, starIcon, starNum, wordShow, propertiesId, properties, strengthenPropertiesUp, needMaterID, Exp, strengthenLevelUp, strengthenExp, qualityExp, gold, fighting);
        }

        /// <summary>
        /// Empties the cache only; after this, GetDataById loads rows again one at a time.
        /// </summary>
        public static void UnLoadAllData() {
            dataMap.Clear();
        }

        /// <summary>
        /// Row record whose fields are all readonly and set once in the constructor, so a cached
        /// instance cannot change after it is handed out.
        /// </summary>
        public class s_card_partner_info_data {
            public readonly int id;
            public readonly int partnerType;
            public readonly int TypeName;
            public readonly string cardBackground;
            public readonly string cardModel;
            public readonly int quality;
            public readonly int wordName;
            public readonly string starIcon;
            public readonly int starNum;
            public readonly int wordShow;
            public readonly string propertiesId;
            public readonly string properties;
            public readonly string strengthenPropertiesUp;
            public readonly string needMaterID;
            public readonly int Exp;
            public readonly int strengthenLevelUp;
            public readonly int strengthenExp;
            public readonly int qualityExp;
            public readonly int gold;
            public readonly int fighting;

            public s_card_partner_info_data(int id, int partnerType, int TypeName, string cardBackground, string cardModel, int quality, int wordName, string starIcon, int starNum, int wordShow, string propertiesId, string properties, string strengthenPropertiesUp, string needMaterID, int Exp, int strengthenLevelUp, int strengthenExp, int qualityExp, int gold, int fighting) {
                this.id = id;
                this.partnerType = partnerType;
                this.TypeName = TypeName;
                this.cardBackground = cardBackground;
                this.cardModel = cardModel;
                this.quality = quality;
                this.wordName = wordName;
                this.starIcon = starIcon;
                this.starNum = starNum;
                this.wordShow = wordShow;
                this.propertiesId = propertiesId;
                this.properties = properties;
                this.strengthenPropertiesUp = strengthenPropertiesUp;
                this.needMaterID = needMaterID;
                this.Exp = Exp;
                this.strengthenLevelUp = strengthenLevelUp;
                this.strengthenExp = strengthenExp;
                this.qualityExp = qualityExp;
                this.gold = gold;
                this.fighting = fighting;
            }
        }
    }
}
