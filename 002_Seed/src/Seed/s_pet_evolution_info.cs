/*
 * Reads rows of the s_pet_evolution_info SQLite table into immutable s_pet_evolution_info_data
 * objects with fourteen columns and caches them in a static dictionary keyed by id. Cost and
 * property columns are kept as raw strings, while id, pet_id, quality, name, rank and fightingup
 * are integers. GetDataById reads a single row on a cache miss, GetDataByQuery returns filtered
 * rows while caching unseen ids, and LoadAllData clears the cache and reloads the full table. Rows
 * are always built by gen_item, and staticDBA is closed after a read has finished consuming its
 * rows.
 */
namespace Seed
{
    using System;
    using System.Collections.Generic;
    using Mono.Data.Sqlite;

    internal class s_pet_evolution_info
    {
        /// <summary>
        /// One immutable record per table row; all fourteen fields are readonly, so cached
        /// instances never change after construction.
        /// </summary>
        public class s_pet_evolution_info_data
        {
            public readonly int id;
            public readonly int pet_id;
            public readonly int quality;
            /// <summary>
            /// name is stored as an integer, the type gen_item reads for that column, not as text.
            /// </summary>
            public readonly int name;
            public readonly string image;
            public readonly string image_kuang;
            public readonly string pet_quality_feet_effect;
            /// <summary>
            /// costType, costId and costNum are three separate strings taken straight from the
            /// table; this class does not split them or check that they agree with each other.
            /// </summary>
            public readonly string costType;
            public readonly string costId;
            public readonly string costNum;
            public readonly int rank;
            /// <summary>
            /// propertiesId and properties are likewise stored as unparsed strings.
            /// </summary>
            public readonly string propertiesId;
            public readonly string properties;
            public readonly int fightingup;

            public s_pet_evolution_info_data(int id, int pet_id, int quality, int name, string image, string image_kuang, string pet_quality_feet_effect, string costType, string costId, string costNum, int rank, string propertiesId, string properties, int fightingup)
            {
                this.id = id;
                this.pet_id = pet_id;
                this.quality = quality;
                this.name = name;
                this.image = image;
                this.image_kuang = image_kuang;
                this.pet_quality_feet_effect = pet_quality_feet_effect;
                this.costType = costType;
                this.costId = costId;
                this.costNum = costNum;
                this.rank = rank;
                this.propertiesId = propertiesId;
                this.properties = properties;
                this.fightingup = fightingup;
            }
        }

        public s_pet_evolution_info()
        {
        }
        
        /// <summary>
        /// Read only by LoadAllData; the other queries repeat the table name inline.
        /// </summary>
        private const string tableName = "s_pet_evolution_info";
        /// <summary>
        /// Static and public, so every caller sees the same cached rows; objects returned by
        /// GetDataById are the ones stored here.
        /// </summary>
        public static Dictionary<int, s_pet_evolution_info_data> dataMap = new Dictionary<int, s_pet_evolution_info_data>();


        public static int GetDataCount()
        {
            int num= App.game.dataBaseMgr.staticDBA.GetRowCount("s_pet_evolution_info");
            return num;
        }

        /// <summary>
        /// Counts rows that match the conditions without reading any of them, so it neither fills
        /// nor consults dataMap.
        /// </summary>
        public static int GetDataCount(string[] col, string[] op, string[] value)
        {
            int num= App.game.dataBaseMgr.staticDBA.GetRowCount("s_pet_evolution_info", col, op, value);
            return num;
        }

        private static bool AddData(int idParm)
        {
            string id = Convert.ToString(idParm);

            // The lookup is a single equality condition on the id column; the value is the id
            // converted to text, e.g. 2001 as "2001".
            SqliteDataReader dataReader = App.game.dataBaseMgr.staticDBA.SelectWhere("s_pet_evolution_info", new string[]{"*"}, new string[]{"id"}, new string[]{"="}, new string[]{id});
            // When no row matches, the method returns false at once and the cache is not touched.
            if (!dataReader.Read())
            {
                return false;
            }

            s_pet_evolution_info_data data=gen_item(dataReader);
            dataMap.Add(data.id,data);

            App.game.dataBaseMgr.staticDBA.Close();
            return true;
        }

        public static s_pet_evolution_info_data GetDataById(int id)
        {
            // Two calls with the same known id issue at most one query; the first fills dataMap
            // and the second is served from it. An unknown id logs "this id cant be found: " plus
            // the id and returns null, and since nothing is cached it will be queried again next
            // time.
            if (!dataMap.ContainsKey(id))
            {
                if (!AddData(id))
                {
                    Debuger.Log("this id cant be found: " + id);
                    return null;
                }
            }
            return dataMap[id];
        }

        private static List<s_pet_evolution_info_data> readData(SqliteDataReader reader)
        {
            List<s_pet_evolution_info_data> ret_list=new List<s_pet_evolution_info_data>();
            while (reader.Read())
            {
                s_pet_evolution_info_data data=gen_item(reader);
                // Rows already cached stay as they are; only ids not yet in the map are added,
                // while the returned list holds every row read.
                if (!dataMap.ContainsKey(data.id))
                {
                    dataMap.Add(data.id,data);
                }
                // The list is built whether or not the row was newly cached, so its length always
                // equals the number of rows the reader produced.
                ret_list.Add(data);
            }
            App.game.dataBaseMgr.staticDBA.Close();
            return ret_list;
        }

        public static List<s_pet_evolution_info_data> GetDataByQuery(string[] col, string[] op, string[] value)
        {
            SqliteDataReader dataReader=App.game.dataBaseMgr.staticDBA.SelectWhere("s_pet_evolution_info", new string[]{"*"}, col, op, value);
            List<s_pet_evolution_info_data> ret_list=readData(dataReader);

            return ret_list;
        }
        /// <summary>
        /// Same flow as the filter-only overload with orderItem and orderOp forwarded; the list
        /// follows the reader's row order.
        /// </summary>
        public static List<s_pet_evolution_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp)
        {
            SqliteDataReader dataReader=App.game.dataBaseMgr.staticDBA.SelectWhere("s_pet_evolution_info", new string[]{"*"}, col, op, value, orderItem, orderOp);
            List<s_pet_evolution_info_data> ret_list=readData(dataReader);
  
            return ret_list;
        }

        /// <summary>
        /// The start and count values go directly to SelectWhere; each returned row is still cached
        /// if its id is new.
        /// </summary>
        public static List<s_pet_evolution_info_data> GetDataByQuery(string[] col, string[] op, string[] value, int start, int count)
        {
            SqliteDataReader dataReader=App.game.dataBaseMgr.staticDBA.SelectWhere("s_pet_evolution_info", new string[]{"*"}, col, op, value, start, count);
            List<s_pet_evolution_info_data> ret_list=readData(dataReader);

            return ret_list;
        }

        /// <summary>
        /// All filter, ordering and paging arguments are forwarded in one call; decoding and
        /// caching happen in readData.
        /// </summary>
        public static List<s_pet_evolution_info_data> GetDataByQuery(string[] col, string[] op, string[] value, string[] orderItem, string[] orderOp, int start, int count)
        {
            SqliteDataReader dataReader=App.game.dataBaseMgr.staticDBA.SelectWhere("s_pet_evolution_info", new string[]{"*"}, col, op, value, orderItem, orderOp, start, count);
            List<s_pet_evolution_info_data> ret_list=readData(dataReader);
  
            return ret_list;
        }

        public static void LoadAllData()
        {
            // Clearing before the load means the map afterwards holds exactly the table's rows,
            // and Add cannot collide with ids cached earlier; two table rows with the same id
            // would still make Add throw.
            UnLoadAllData();
            SqliteDataReader dataReader=App.game.dataBaseMgr.staticDBA.ReadFullTable(tableName);
            while (dataReader.Read())
            {
                s_pet_evolution_info_data data=gen_item(dataReader);
                dataMap.Add(data.id,data);
            }

            App.game.dataBaseMgr.staticDBA.Close();
        }

        private static s_pet_evolution_info_data gen_item(SqliteDataReader dataReader)
        {
            // Each value is found by column name with GetOrdinal, so a reordered table still
            // decodes correctly as long as all fourteen columns exist.
            int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            int pet_id = dataReader.GetInt32(dataReader.GetOrdinal("pet_id"));
            int quality = dataReader.GetInt32(dataReader.GetOrdinal("quality"));
            int name = dataReader.GetInt32(dataReader.GetOrdinal("name"));
            // The image, image_kuang and pet_quality_feet_effect columns are read with GetString
            // and kept as raw text.
            string image = dataReader.GetString(dataReader.GetOrdinal("image"));
            string image_kuang = dataReader.GetString(dataReader.GetOrdinal("image_kuang"));
            string pet_quality_feet_effect = dataReader.GetString(dataReader.GetOrdinal("pet_quality_feet_effect"));
            string costType = dataReader.GetString(dataReader.GetOrdinal("costType"));
            string costId = dataReader.GetString(dataReader.GetOrdinal("costId"));
            string costNum = dataReader.GetString(dataReader.GetOrdinal("costNum"));
            int rank = dataReader.GetInt32(dataReader.GetOrdinal("rank"));
            string propertiesId = dataReader.GetString(dataReader.GetOrdinal("propertiesId"));
            string properties = dataReader.GetString(dataReader.GetOrdinal("properties"));
            int fightingup = dataReader.GetInt32(dataReader.GetOrdinal("fightingup")); // 战力提升

            s_pet_evolution_info_data data=(new s_pet_evolution_info_data(id, pet_id, quality, name, image, image_kuang, pet_quality_feet_effect, costType, costId, costNum, rank, propertiesId, properties, fightingup));
            return data;
        }

        public static void UnLoadAllData()
        {
            dataMap.Clear();
        }
    }
}
