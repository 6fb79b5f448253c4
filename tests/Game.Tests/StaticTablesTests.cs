/*
 * Builds a database through the game's own App.Create and dataBaseMgr.Open in a temporary data
 * folder, then adds a few rows. The tests check the table classes, multi-language lookups and
 * config reads against those rows. xUnit creates StaticTablesFixture once for the test class and
 * disposes it after the last test. The tests read only the global game state the fixture leaves
 * behind.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Mono.Data.Sqlite;
using Seed;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Opens the game's database as the start does, in a temp folder: the folder becomes the
    /// data folder, and its Resources links to the repo's 002_Seed/Resources (settings, schema).
    /// </summary>
    public class StaticTablesFixture : IDisposable
    {
        /// <summary>
        /// This is an absolute path under dir, built from the DATABASE setting after the settings
        /// are read again from the temporary folder.
        /// </summary>
        public readonly string DbPath;
        private readonly string dir;

        /// <summary>
        /// The libc symlink call returns 0 on success. With SetLastError set,
        /// Marshal.GetLastWin32Error reports its error number on failure.
        /// </summary>
        [DllImport("libc", SetLastError = true)]
        private static extern int symlink(string target, string link);

        [DllImport("libc", SetLastError = true)]
        private static extern int unlink(string path);

        public StaticTablesFixture()
        {
            string root = TestHost.RepoRoot;
            // Format "N" gives 32 hex digits without hyphens, so each run gets its own folder.
            dir = Path.Combine(Path.GetTempPath(), "seed-static-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            if (symlink(Path.Combine(root, "002_Seed", "Resources"), Path.Combine(dir, "Resources")) != 0)
                throw new IOException("symlink failed: " + Marshal.GetLastWin32Error());

            // The working directory is switched only around Create and Open, and the finally block
            // restores it even if they throw. Other tests keep their directory.
            string cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(dir);
            // SysDef keeps the settings it read first; they are read again from this data folder.
            typeof(SysDef).GetField("settings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            try
            {
                App.Create();
                App.game.dataBaseMgr.Open();
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
            DbPath = Path.Combine(dir, SysDef.GetSetting("DATABASE"));

            // Four pet skill rows, ids 1 to 4, with the second column 10 to 40, the third 1 to 4,
            // and 100 for costItemId.
            Insert("s_pet_skill_info", 1, 10, 1, 100, 5, 2);
            Insert("s_pet_skill_info", 2, 20, 2, 100, 5, 2);
            Insert("s_pet_skill_info", 3, 30, 3, 100, 5, 2);
            Insert("s_pet_skill_info", 4, 40, 4, 100, 5, 2);
            // Each multi-language row is id, key and text, followed by three empty columns.
            Insert("s_multi_language", 700001, "hint_hello", "Hello", "", "", "");
            Insert("s_multi_language", 700002, "hint_level", "Level {0} of {1}", "", "", "");
            // Sets open_pet_defend_lv to the text "25".
            Insert("s_config_info", 1, "open_pet_defend_lv", "int", "25");
        }

        public void Dispose()
        {
            // The link is removed by itself, never followed into the repo's folder.
            unlink(Path.Combine(dir, "Resources"));
            Directory.Delete(dir, true);
        }

        private void Insert(string table, params object[] values)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + DbPath))
            using (SqliteCommand command = connection.CreateCommand())
            {
                connection.Open();
                string names = "";
                for (int i = 0; i < values.Length; i++)
                {
                    // Only the first name has no comma before it.
                    names += (i > 0 ? ", " : "") + "@p" + i;
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                command.CommandText = "INSERT INTO " + table + " VALUES (" + names + ")";
                command.ExecuteNonQuery();
            }
        }
    }

    [Collection("App")]
    public class StaticTablesTests : IClassFixture<StaticTablesFixture>
    {
        /// <summary>
        /// The parameter is taken only so that xUnit builds the fixture before these tests run.
        /// </summary>
        public StaticTablesTests(StaticTablesFixture fixture)
        {
        }

        [Fact]
        public void DatabaseIsMadeInTheDataFolderFromTheSchema()
        {
            // Four rows were inserted into s_pet_skill_info and none into s_scene_list, so the
            // schema must create empty tables.
            Assert.Equal(4, s_pet_skill_info.GetDataCount());
            Assert.Equal(0, s_scene_list.GetDataCount());
        }

        [Fact]
        public void GetDataByIdReadsTheRow()
        {
            // Id 2 was inserted with 20 and 100 in the columns read here.
            s_pet_skill_info.s_pet_skill_info_data data = s_pet_skill_info.GetDataById(2);
            Assert.Equal(20, data.openSkillId);
            Assert.Equal(100, data.costItemId);
        }

        [Fact]
        public void MissingIdGivesNullAndIsNotCached()
        {
            Assert.Null(s_pet_skill_info.GetDataById(99));
            // Only rows that are found are cached in dataMap.
            Assert.False(s_pet_skill_info.dataMap.ContainsKey(99));
        }

        [Fact]
        public void GetDataByQueryOrdersAndPages()
        {
            // The expected ids 3 and 2 mean that the matching rows are sorted by openSkillId
            // descending (40, 30, 20 for ids 4, 3, 2), and that the trailing 1 and 2 skip one row
            // and then take two.
            var rows = s_pet_skill_info.GetDataByQuery(new[] { "needStepNum" }, new[] { ">=" }, new[] { "2" },
                new[] { "openSkillId" }, new[] { "desc" }, 1, 2);
            Assert.Equal(new[] { 3, 2 }, rows.ConvertAll(r => r.id).ToArray());
        }

        [Fact]
        public void GetDataCountWithACondition()
        {
            // All rows share a costTypeId of 2, so only openSkillId filters: 10 and 20 are under
            // 30, giving 2.
            Assert.Equal(2, s_pet_skill_info.GetDataCount(new[] { "openSkillId", "costTypeId" }, new[] { "<", "==" }, new[] { "30", "2" }));
        }

        [Fact]
        public void OperatorOutsideTheAllowedSetIsRefused()
        {
            // An operator that is not one of the allowed comparisons must throw ArgumentException
            // instead of being placed into the SQL.
            Assert.Throws<ArgumentException>(() => s_pet_skill_info.GetDataCount(new[] { "id" }, new[] { "= 1 or 1 =" }, new[] { "1" }));
        }

        [Fact]
        public void GetTextByIdOrKeyFillsArguments()
        {
            Assert.Equal("Hello", App.game.multiLangMgr.GetText(700001));
            Assert.Equal("Hello", App.game.multiLangMgr.GetText("hint_hello"));
            // The arguments fill the placeholders in order: "Level {0} of {1}" with "3" and "9"
            // gives "Level 3 of 9", whether the text is looked up by key or by id.
            Assert.Equal("Level 3 of 9", App.game.multiLangMgr.GetText("hint_level", "3", "9"));
            Assert.Equal("Level 3 of 9", App.game.multiLangMgr.GetText(700002, new string[] { "3", "9" }));
        }

        [Fact]
        public void GetTextOfAMissingKeyIsTheKey()
        {
            // When nothing matches, the key itself is returned, and a missing id comes back as its
            // digits.
            Assert.Equal("hint_none", App.game.multiLangMgr.GetText("hint_none"));
            Assert.Equal("123", App.game.multiLangMgr.GetText(123));
        }

        [Fact]
        public void GetConfigReadsTheNumberByName()
        {
            Assert.Equal("25", SysDef.GetConfig("open_pet_defend_lv"));
        }
    }
}
