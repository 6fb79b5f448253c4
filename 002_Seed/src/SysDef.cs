using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The game's settings, read once from Resources/settings.txt (key=value lines).
/// </summary>
public class SysDef
{
    private static Dictionary<string, string> settings = null;

    public static string GetSetting(string key)
    {
        if (settings == null)
        {
            settings = new Dictionary<string, string>();
            string path = Path.Combine(Path.Combine(Application.dataPath, "Resources"), "settings.txt");
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (eq > 0 && !line.StartsWith("#"))
                    settings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }
        string value;
        settings.TryGetValue(key, out value);
        return value;
    }

    /// <summary>
    /// The number of the s_config_info row named key (as text; callers parse it), or null when
    /// no row has that name.
    /// </summary>
    public static string GetConfig(string key)
    {
        List<Seed.s_config_info.s_config_info_data> rows = Seed.s_config_info.GetDataByQuery(new string[] { "name" }, new string[] { "=" }, new string[] { key });
        if (rows.Count == 0)
        {
            Seed.Debuger.LogError("this config cant be found: " + key);
            return null;
        }
        return rows[0].number;
    }

    public static string GAME_SERVER_IP
    {
        get { return GetSetting("GAME_SERVER_IP"); }
    }

    public static int GAME_SERVER_IP_PORT
    {
        get { return int.Parse(GetSetting("GAME_SERVER_IP_PORT")); }
    }
}
