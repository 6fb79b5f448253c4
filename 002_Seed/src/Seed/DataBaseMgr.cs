using System;
using System.IO;
using Seed.DB;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Holds the static database (the game's tables, read by the s_*_info readers).
    /// </summary>
    public class DataBaseMgr
    {
        public DbAccess staticDBA = null;

        /// <summary>
        /// Opens the database file the settings name (DATABASE, relative to the persistent data
        /// folder). A missing file is made from the schema Resources/static.sql. Settings that
        /// name no database leave the game without one.
        /// </summary>
        public void Open()
        {
            string dbName = SysDef.GetSetting("DATABASE");
            if (string.IsNullOrEmpty(dbName))
            {
                Debuger.LogError("no DATABASE in the settings: the static tables are not opened");
                return;
            }
            string dbPath = Path.Combine(Application.persistentDataPath, dbName);
            if (File.Exists(dbPath))
            {
                staticDBA = new DbAccess(dbPath);
                return;
            }

            Debuger.Log("create database " + dbPath + " from the schema");
            string schema = File.ReadAllText(Application.dataPath + "/Resources/static.sql");
            try
            {
                staticDBA = new DbAccess(dbPath);
                staticDBA.ExecuteScript(schema);
            }
            catch (Exception)
            {
                // Leaves no half-made file behind, so the next start makes it again.
                staticDBA = null;
                File.Delete(dbPath);
                throw;
            }
        }
    }
}
